<%@ Application Inherits="IB.GUI.Global" %>
