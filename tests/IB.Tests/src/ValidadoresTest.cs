/*
 * Feeds sample CPF strings to Validadores.ChecaCPF as a server validation handler and checks the
 * IsValid result.
 */
using System.Web.UI.WebControls;
using IB.GUI;
using Xunit;

namespace IB.Tests
{
    public class ValidadoresTest
    {
        [Theory]
        [InlineData("52998224725", true)]
        [InlineData("52998224726", false)]
        [InlineData("11111111111", false)]
        public void ChecaCPF(string cpf, bool valido)
        {
            // IsValid starts false, so the true case passes only if ChecaCPF sets it.
            ServerValidateEventArgs args = new ServerValidateEventArgs(cpf, false);
            Validadores.ChecaCPF(null, args);
            Assert.Equal(valido, args.IsValid);
        }
    }
}
