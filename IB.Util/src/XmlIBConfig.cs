/*
 * Loads IB\IBConfig.xml from the Program Files folder when constructed and exposes four settings,
 * each fetched by an absolute XPath under /IB on every get. GetInstance lazily creates one shared
 * instance without locking. The public constructor still lets callers make separate instances,
 * each of which reloads the file.
 */
using System;
using System.Xml;

namespace IB.Util
{
	public class XmlIBConfig	
	{
		private XmlDocument xmlDocument;
		private static XmlIBConfig instance = null;

		public XmlIBConfig()
		{
			String str = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
			xmlDocument = new XmlDocument();
			xmlDocument.Load(str + @"\IB\IBConfig.xml");
		}

		public static XmlIBConfig GetInstance()
		{
			if (instance == null)
				instance = new XmlIBConfig();
			return instance;
		}

		public String URLCamadaAcessoDados
		{
			get
			{
				String xPath = "/IB/CamadaAcessoDados/URLDLL";
				// SelectSingleNode returns null for an absent node, so InnerText then throws
				// NullReferenceException; the other three getters behave the same way.
				return xmlDocument.SelectSingleNode(xPath).InnerText;
			}
		}

		public String ClasseFabricaCamadaAcessoDados
		{
			get
			{
				String xPath = "/IB/CamadaAcessoDados/ClasseFabrica";
				return xmlDocument.SelectSingleNode(xPath).InnerText;
			}
		}


		public String ProviderBancoDados
		{
			get
			{
				String xPath = "/IB/BancoDados/Provider";
				return xmlDocument.SelectSingleNode(xPath).InnerText;
			}
		}

		public String URLBancoDados
		{
			get
			{
				String xPath = "/IB/BancoDados/URL";
				return xmlDocument.SelectSingleNode(xPath).InnerText;
			}
		}
	}
}
