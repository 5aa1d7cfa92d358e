using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Obsalin.Entities;

namespace Obsalin.Fobs.Managements.Core
{
    /// <summary>
    /// Posts to the crawl server, whose address is the CrawlServer setting.
    /// </summary>
    public class CrawdData
    {
        /// <summary>
        /// One client shared by all posts, so connections are reused.
        /// </summary>
        private static readonly HttpClient Http = new HttpClient();

        public string Server { get; set; } = ConfigurationManager.AppSettings["CrawlServer"];

        /// <summary>Posts the links to the server's address.</summary>
        public Task<bool> PostLinkAsync(List<string> links)
        {
            return PostGzipJson(CancellationToken.None, Server, links);
        }

        /// <summary>Posts url to the interface type; true when the server took it.</summary>
        public Task<bool> UploadJson(CancellationToken token, string url, TInterfaceType type)
        {
            // The address is Server followed by the enum name; for gzip_upload2 the body is
            // {"url":"..."}.
            return PostGzipJson(token, Server + type, new { url });
        }

        private static async Task<bool> PostGzipJson(CancellationToken token, string address, object data)
        {
            var body = new MemoryStream();
            // The GZipStream must be disposed before ToArray, or the gzip footer is never flushed
            // and the body is truncated.
            using (var gzip = new GZipStream(body, CompressionMode.Compress))
            {
                var json = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(data));
                gzip.Write(json, 0, json.Length);
            }
            var content = new ByteArrayContent(body.ToArray());
            content.Headers.Add("Content-Type", "application/json");
            content.Headers.Add("Content-Encoding", "gzip");
            try
            {
                // A non-success status gives false, as does a network failure or a cancelled or
                // timed-out request; any other exception reaches the caller.
                using (var response = await Http.PostAsync(address, content, token))
                    return response.IsSuccessStatusCode;
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is OperationCanceledException)
            {
                return false;
            }
        }
    }
}
