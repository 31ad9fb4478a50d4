using System;
using System.Data;

namespace IB.Dados
{
    /// <summary>
    /// Base of the typed tables: the row count, the typed row indexer and rows created with the
    /// table's own row class.
    /// </summary>
    public class TabelaTipada<TRow> : DataTable where TRow : DataRow
    {
        public TabelaTipada(string nome) : base(nome) { }

        public int Count
        {
            get { return Rows.Count; }
        }

        public TRow this[int indice]
        {
            get { return (TRow)Rows[indice]; }
        }

        protected override Type GetRowType()
        {
            return typeof(TRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return (DataRow)Activator.CreateInstance(typeof(TRow), builder);
        }
    }
}
