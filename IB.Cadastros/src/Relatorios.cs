/*
 * Fetches a statement for an agency, account and day by passing the three numbers to the report
 * source from the shared factory.
 */
namespace IB.Cadastros
{
    public class Relatorios
    {
        CamadaAcessoDados.IRelatorios relatorios;

        public Relatorios()
        {
            relatorios = FabricaAbstrata.GetInstancia().Relatorios;
        }

        public Dados.DSRelatorioExtrato RetornarExtrato(int agencia, int conta, int dia)
        {
            return relatorios.RetornarExtrato(agencia, conta, dia);
        }
    }
}
