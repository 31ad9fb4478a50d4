using System;
using System.IO;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IB.Tests
{
    /// <summary>
    /// Creates, once a run, a fresh database from the shipped schema where the tests' IB/IBConfig.xml
    /// points, in the folder that the configuration's paths are relative to.
    /// </summary>
    public static class BaseDados
    {
        private static bool criada;

        public static void Criar()
        {
            if (criada)
                return;
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            File.Delete("IB/IB.db");
            using (SqliteConnection conexao = new SqliteConnection("Data Source=IB/IB.db"))
            {
                conexao.Open();
                SqliteCommand comando = new SqliteCommand(File.ReadAllText("IB/IB.sql"), conexao);
                comando.ExecuteNonQuery();
            }
            criada = true;
        }

        public static object Consultar(string sql)
        {
            using (SqliteConnection conexao = new SqliteConnection("Data Source=IB/IB.db"))
            {
                conexao.Open();
                return new SqliteCommand(sql, conexao).ExecuteScalar();
            }
        }
    }
}
