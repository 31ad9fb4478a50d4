/*
 * Registers table and column mappings on OLE DB data adapters, so that Fill and Update move rows
 * between the Conta and Cliente source tables and the typed datasets' tables of the same names. In
 * the Conta mapping, the source column cpf goes to the dataset column CPFCGC; every other column
 * keeps its name. Each repository calls these methods once, on an adapter it has just built,
 * before its Fill or Update.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data.Common;

namespace IB.CamadaAcessoDadosAcess
{
    public class MapeadorAccess
    {
        public static void MapearTabelasConta(OleDbDataAdapter dap)
        {
            DataTableMappingCollection dtmCollection = dap.TableMappings;
            // Fill and Update look this mapping up by the source table name they are given, so it
            // applies only when they are called with "Conta".
            dtmCollection.AddRange(new DataTableMapping[1]{
                    new DataTableMapping("Conta", "Conta", new DataColumnMapping[4]{
                        new DataColumnMapping("cpf", "CPFCGC"),
                        new DataColumnMapping("NumeroAgencia", "NumeroAgencia"),
                        new DataColumnMapping("NumeroConta", "NumeroConta"),
                        new DataColumnMapping("Saldo", "Saldo")})
                });
        }

        public static void MapearTabelasCliente(OleDbDataAdapter dapCliente)
        {
            DataTableMappingCollection dtmCollection = dapCliente.TableMappings;
            dtmCollection.AddRange(new DataTableMapping[] {
                    new DataTableMapping("Cliente", "Cliente", new DataColumnMapping[2]{
                        new DataColumnMapping("CPFCGC", "CPFCGC"),
                        new DataColumnMapping("Nome", "Nome")})
                });
        }
    }
}
