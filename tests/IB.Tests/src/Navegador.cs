using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace IB.Tests
{
    /// <summary>
    /// Uses the site that start.sh serves (IB_URL, http://127.0.0.1:8080/ by default) as a browser
    /// does: one session, the form's hidden fields posted back with the fields of each post, the
    /// redirects followed. An unhandled error, which the site redirects to its error page, throws.
    /// </summary>
    public class Navegador
    {
        private static readonly string site = Environment.GetEnvironmentVariable("IB_URL") ?? "http://127.0.0.1:8080/";
        private readonly HttpClient cliente = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
        private Dictionary<string, string> ocultos = new Dictionary<string, string>();

        public string Pagina { get; private set; }
        public string Html { get; private set; }

        public string Abrir(string pagina)
        {
            return Ler(cliente.GetAsync(site + pagina).Result);
        }

        public string Enviar(params string[] camposEValores)
        {
            Dictionary<string, string> campos = new Dictionary<string, string>(ocultos);
            for (int i = 0; i < camposEValores.Length; i += 2)
                campos[camposEValores[i]] = camposEValores[i + 1];
            return Ler(cliente.PostAsync(site + Pagina, new FormUrlEncodedContent(campos)).Result);
        }

        private string Ler(HttpResponseMessage resposta)
        {
            string html = resposta.Content.ReadAsStringAsync().Result;
            Html = WebUtility.HtmlDecode(html);
            if (!resposta.IsSuccessStatusCode || resposta.RequestMessage.RequestUri.Query.Contains("aspxerrorpath"))
                throw new Exception(resposta.StatusCode + " " + resposta.RequestMessage.RequestUri + "\n" + Html);
            Pagina = resposta.RequestMessage.RequestUri.AbsolutePath.TrimStart('/');
            ocultos = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(html, "<input[^>]*type=\"hidden\"[^>]*name=\"(__\\w+)\"[^>]*value=\"([^\"]*)\""))
                ocultos[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            return Html;
        }
    }
}
