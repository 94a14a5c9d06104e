/*
 * Base for the API clients. CreateRequest builds a RequestApi envelope stamped with the current
 * Token and protocol version 3, and ObterDados posts it to the server and unwraps the reply. The
 * request is serialized, compressed when long, wrapped in a RequestZip and sent as a one-element
 * _parameters array. The reply's first Result entry is Base64-decoded, unwrapped the same way and
 * parsed into ResponseApi.
 */
using Newtonsoft.Json;
using QuavaRex.Common;
using System;
using System.IO;
using System.Net;
using System.Text;

namespace QuavaRex.ProServer
{
    public abstract class ProServerApi
    {
        public string Token { get; set; }
        /// <summary>
        /// Token is copied when the request is created, so changing Token later does not alter
        /// requests already built.
        /// </summary>
        public RequestApi CreateRequest(string modulo, string acao)
        {
            return new RequestApi()
            {
                VersaoProServer = 3,
                Token = this.Token,
                Modulo = modulo,
                Acao = acao
            };
        }

        public RequestApi CreateRequest<T>(string modulo, string acao, T dados)
        {
            var request = CreateRequest(modulo, acao);
            request.Dados = JsonConvert.SerializeObject(dados);
            return request;
        }

        public ResponseApi ObterDados(RequestApi req)
        {
            if (string.IsNullOrWhiteSpace(ProServerContext.EnderecoProServer))
                throw new Exception("Servidor não definido.");

            // The host comes from the shared ProServerContext, so it must be set before any call,
            // and port 8095 is fixed.
            string url = $"http://{ProServerContext.EnderecoProServer}:8095/";
            if (!url.EndsWith("/"))
                url += "/";

            url += "datasnap/rest/TdmProAtendimento/RequisicaoZipNew";
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            request.Method = "POST";
            request.ContentType = "application/json";

            string requestStr = JsonConvert.SerializeObject(req);
            RequestZip requestZip = new RequestZip();
            requestZip.Zip = requestStr;
            // Requests longer than 1024 characters are compressed: a 1024-character payload goes
            // plain, while a 1025-character one passes through StringHelper.ToZip.
            requestZip.Zipado = requestZip.Zip.Length > 1024;

            if (requestZip.Zipado)
                requestZip.Zip = StringHelper.ToZip(requestZip.Zip);

            string json = JsonConvert.SerializeObject(requestZip);
            string strJson = "{\"_parameters\":[" + json + "]}";

            using (StreamWriter streamWriter = new StreamWriter(request.GetRequestStream()))
                streamWriter.Write(strJson);

            using (StreamReader streamReader = new StreamReader(request.GetResponse().GetResponseStream()))
            {
                string resultado = streamReader.ReadToEnd();

                ResponseProServer response = JsonConvert.DeserializeObject<ResponseProServer>(resultado);

                if (response.Result == null || response.Result.Count == 0)
                    throw new Exception("Retorno do ProServer inválido");

                byte[] bytes = Convert.FromBase64String(response.Result[0]);
                resultado = Encoding.UTF8.GetString(bytes);

                requestZip = JsonConvert.DeserializeObject<RequestZip>(resultado);

                resultado = requestZip.Zip;
                if (requestZip.Zipado)
                    resultado = StringHelper.FromZip(requestZip.Zip);

                ResponseApi ret = JsonConvert.DeserializeObject<ResponseApi>(resultado);

                // A server-side failure becomes an exception whose message is Retorno, so callers
                // only ever receive successful responses.
                if (!ret.Status)
                    throw new Exception(ret.Retorno);
                return ret;
            }
        }
    }
}
