/*
 * Checks that the factory named in the configuration is loaded, then that a configuration naming
 * an absent DLL makes GetInstancia throw an IBException with the DLLNaoEncontrada message. The
 * cached configuration and factory are cleared through reflection so both get rebuilt from the
 * temporary folder, and they and the working directory are restored afterwards because all three
 * are shared by the whole process.
 */
using System;
using System.IO;
using System.Reflection;
using IB.Cadastros;
using IB.Util;
using IB.Util.Excecoes;
using Xunit;

namespace IB.Tests
{
    public class FabricaAbstrataTest
    {
        [Fact]
        public void CarregaAFabricaDaConfiguracaoOuLancaDLLNaoEncontrada()
        {
            BaseDados.Criar();
            Assert.Equal("IB.CamadaAcessoDadosAcess.FabricaAcess", FabricaAbstrata.GetInstancia().GetType().FullName);

            string pasta = Path.Combine(Path.GetTempPath(), "ib-sem-dll");
            Directory.CreateDirectory(Path.Combine(pasta, "IB"));
            File.WriteAllText(Path.Combine(pasta, "IB/IBConfig.xml"),
                File.ReadAllText("IB/IBConfig.xml").Replace("IB.CamadaAcessoDadosAcess.dll", "Ausente.dll"));
            FieldInfo configuracao = typeof(XmlIBConfig).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static);
            FieldInfo fabrica = typeof(FabricaAbstrata).GetField("unique", BindingFlags.NonPublic | BindingFlags.Static);
            object configuracaoAntes = configuracao.GetValue(null), fabricaAntes = fabrica.GetValue(null);
            string pastaAntes = Environment.CurrentDirectory;
            try
            {
                configuracao.SetValue(null, null);
                fabrica.SetValue(null, null);
                // From here the relative path IB/IBConfig.xml resolves to the altered copy in the
                // temporary folder.
                Environment.CurrentDirectory = pasta;

                IBException ex = Assert.Throws<IBException>(() => FabricaAbstrata.GetInstancia());
                Assert.Equal(ManipuladorMensagens.DLLNaoEncontrada, ex.Message);
            }
            finally
            {
                Environment.CurrentDirectory = pastaAntes;
                configuracao.SetValue(null, configuracaoAntes);
                fabrica.SetValue(null, fabricaAntes);
            }
        }
    }
}
