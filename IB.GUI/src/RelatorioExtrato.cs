using CrystalDecisions.CrystalReports.Engine;

namespace IB.GUI
{
	/// <summary>
	/// Report of the account statement, shown by VisualizarRelatorioExtrato from a DSRelatorioExtrato.
	/// </summary>
	public class RelatorioExtrato : ReportDocument
	{
	}
}
