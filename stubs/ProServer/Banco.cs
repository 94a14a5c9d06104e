// Part of the order server stand-in: its SQLite database, created from schema.sql and the seed.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Data.Sqlite;
using Newtonsoft.Json.Linq;

namespace ProServer
{
    /// <summary>
    /// The SQLite database: creation from schema and seed, and queries (on the connection) with values as parameters.
    /// </summary>
    public static class Banco
    {
        public static void Criar(string arquivo, string schema, string seed)
        {
            if (File.Exists(arquivo))
                return;
            var sql = File.ReadAllText(schema) + "\n" + File.ReadAllText(seed);
            try
            {
                using var con = Abrir(arquivo);
                using var tr = con.BeginTransaction();
                con.Executar(sql);
                tr.Commit();
            }
            catch
            {
                SqliteConnection.ClearAllPools();
                File.Delete(arquivo);
                throw;
            }
        }

        public static SqliteConnection Abrir(string arquivo, bool somenteLeitura = false)
        {
            var con = new SqliteConnection(new SqliteConnectionStringBuilder
            {
                DataSource = arquivo,
                Mode = somenteLeitura ? SqliteOpenMode.ReadOnly : SqliteOpenMode.ReadWriteCreate,
            }.ToString());
            con.Open();
            // Case-insensitive "contains" beyond ASCII (LIKE and lower() only fold ASCII letters).
            con.CreateFunction("contem", (string texto, string parte) =>
                string.IsNullOrEmpty(parte) || (texto ?? "").Contains(parte, StringComparison.OrdinalIgnoreCase));
            return con;
        }

        static SqliteCommand Comando(SqliteConnection con, string sql, (string, object)[] valores)
        {
            var cmd = con.CreateCommand();
            cmd.CommandText = sql;
            foreach (var (nome, valor) in valores)
                cmd.Parameters.AddWithValue(nome, valor ?? DBNull.Value);
            return cmd;
        }

        public static int Executar(this SqliteConnection con, string sql, params (string, object)[] valores)
        {
            using var cmd = Comando(con, sql, valores);
            return cmd.ExecuteNonQuery();
        }

        public static object Escalar(this SqliteConnection con, string sql, params (string, object)[] valores)
        {
            using var cmd = Comando(con, sql, valores);
            var valor = cmd.ExecuteScalar();
            return valor is DBNull ? null : valor;
        }

        /// <summary>Rows as column name → value, in the order of the SELECT.</summary>
        public static List<Dictionary<string, object>> Linhas(this SqliteConnection con, string sql, params (string, object)[] valores)
        {
            var linhas = new List<Dictionary<string, object>>();
            using var cmd = Comando(con, sql, valores);
            using var leitor = cmd.ExecuteReader();
            while (leitor.Read())
            {
                var linha = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < leitor.FieldCount; i++)
                    linha[leitor.GetName(i)] = leitor.IsDBNull(i) ? null : leitor.GetValue(i);
                linhas.Add(linha);
            }
            return linhas;
        }

        /// <summary>Rows mapped to a DTO whose property names are the column aliases.</summary>
        public static List<T> Lista<T>(this SqliteConnection con, string sql, params (string, object)[] valores)
        {
            return JToken.FromObject(con.Linhas(sql, valores)).ToObject<List<T>>();
        }
    }
}
