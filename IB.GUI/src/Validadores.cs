/*
 * Server-side handler for a CPF validator: accepts only 11 digits that are not all the same and
 * whose last two digits match the CPF check digits, each computed from the digits before it with
 * descending weights, a result of 10 or 11 counting as 0.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace IB.GUI
{
	/// <summary>
	/// Contém métodos para o tratamento de eventos do componente validadores
	/// </summary>
	public class Validadores
	{
		// Validador do CPF do cliente.
		public static void ChecaCPF(object source, ServerValidateEventArgs args)
		{
			args.IsValid = true;

			// Pega CPF 
			string strCPF = args.Value;
			bool blnValido = true;
			if( strCPF.Length == 11 && System.Text.RegularExpressions.Regex.IsMatch(strCPF, "^[0-9]+$") && strCPF != "00000000000" && strCPF != "11111111111" && strCPF != "22222222222" && strCPF != "33333333333" && strCPF != "44444444444" && strCPF != "55555555555" && strCPF != "66666666666" && strCPF != "77777777777" && strCPF != "88888888888" && strCPF != "99999999999" )
			{                                      
				int soma = 0;
				for(int cont=0; cont<9; cont++)
				{
					soma += Convert.ToInt32(strCPF[cont].ToString()) * (10 - cont);
				}

				// Worked example, 52998224725: the first nine digits weighted 10 down to 2 sum to
				// 295, 295 mod 11 is 9, and 11 - 9 gives 2, the tenth digit.
				int resultado = 11 - (soma % 11);
				if( resultado == 10 || resultado == 11)
				{
					resultado = 0;
				}

				if( resultado != Convert.ToInt32(strCPF[9].ToString()) )
				{
					blnValido = false;
				}
				else
				{
					soma = 0;

					for(int cont=0; cont<10; cont++)
					{
						soma += Convert.ToInt32(strCPF[cont].ToString()) * (11 - cont);
					}

					// Same rule over ten digits weighted 11 down to 2: for the example the sum 347
					// leaves remainder 6, giving 5, the last digit.
					resultado = 11 - (soma % 11);
					if( resultado == 10 || resultado == 11 )
					{
						resultado = 0;
					}

					if( resultado != Convert.ToInt32(strCPF[10].ToString()) )
					{
						blnValido = false;
					}
				}
			}
			else
			{
				blnValido = false;
			}

			args.IsValid = blnValido;
		}
	}
}
