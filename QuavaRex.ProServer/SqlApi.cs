/*
 * Sends SQL text as raw Dados to the "sql" module's selectrecords action and returns Retorno,
 * optionally deserialized into a list of T.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace QuavaRex.ProServer
{
    public class SqlApi : ProServerApi
    {
        public SqlApi(string token)
        {
            Token = token;
        }

        public string Select(string sql)
        {
            var req = CreateRequest("sql", "selectrecords");
            req.Dados = sql;
            var ret = ObterDados(req);
            return ret.Retorno;
        }

        public IList<T> Select<T>(string sql)
        {
            // T must match the row JSON returned in Retorno.
            return JsonConvert.DeserializeObject<IList<T>>(Select(sql));
        }
    }
}
