using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Cache;
using System.Text;
using System.Threading;
using Logging;
using Newtonsoft.Json;
using PasswordExposureTest.CallHome.Models;

namespace PasswordExposureTest.CallHome
{
    /// <summary>
    /// Class to handles calls to the server and keep the license to make calls to the server
    /// </summary>
    public class CallHomeManager : ICallHomeManager
    {
        private readonly CallHomeSettingsModel settings;
        /// <summary>
        /// Static, so every instance shares the token from the most recent successful login. Until
        /// ValidateLicense has run, requests send "Bearer " with an empty token.
        /// </summary>
        private static string communicationToken = string.Empty;
        private bool abortOperations;
        /// <summary>
        /// Milliseconds to wait before each GET poll, checked for abort once per second.
        /// </summary>
        private const int WaitTimeBeforeGettingResults = 30000;
        /// <summary>
        /// Seconds. This bounds the whole retry loop in QueryEECServer, measured from its first
        /// attempt.
        /// </summary>
        private const int ServerQueryTimeout = 600; //10 Minutes

        public CallHomeManager(CallHomeSettingsModel settings)
        {
            this.settings = settings;
            
            // This replaces the process-wide protocol setting for every later request in the
            // application, not only this client.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// Validation started event
        /// </summary>
        public event EventHandler ValidationStarted;

        /// <summary>
        /// Validation completed event
        /// </summary>
        public event EventHandler ValidationCompleted;

        /// <summary>
        /// Send report started event
        /// </summary>
        public event EventHandler SendReportStarted;

        /// <summary>
        /// Send report completed event
        /// </summary>
        public event EventHandler SendReportCompleted;

        /// <summary>
        /// Remove license started event
        /// </summary>
        public event EventHandler RemoveStarted;

        /// <summary>
        /// Remove license completed event
        /// </summary>
        public event EventHandler RemoveCompleted;

        /// <summary>
        /// Getting remote results started event
        /// </summary>
        public event EventHandler RetrievalStarted;

        /// <summary>
        /// Getting remote results completed event
        /// </summary>
        public event EventHandler RetrievalCompleted;

        /// <summary>
        /// Notify communication errors
        /// </summary>
        public event EventHandler<Exception> CommunicationError;

        /// <summary>
        /// Abort the current operation
        /// </summary>
        public void Abort()
        {
            abortOperations = true;
        }

        /// <summary>
        /// Reset the manager
        /// </summary>
        public void Reset()
        {
            abortOperations = false;
        }

        /// <summary>
        /// Check if the configured license key is valid
        /// </summary>
        /// <returns>true if the key is valid</returns>
        public bool ValidateLicense()
        {
            ValidationStarted?.Invoke(this, EventArgs.Empty);

            bool isValid = false;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(BuildUri(settings.Url, "/pet/login"));
                request.Method = "POST";
                request.ContentType = "application/json";
                request.CachePolicy = new RequestCachePolicy(RequestCacheLevel.NoCacheNoStore);

                using (StreamWriter sw = new StreamWriter(request.GetRequestStream()))
                {
                    // The key is concatenated into the JSON without escaping, so a quote or
                    // backslash in it changes the payload.
                    sw.Write("{\"licensekey\":\"" + settings.License.Key + "\"}");
                }

                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                // Anything other than 200 counts as invalid, but the body is still stored as the
                // token.
                isValid = (response.StatusCode == HttpStatusCode.OK);
                using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                {
                    // The whole response body is kept as the bearer token used by the later calls.
                    communicationToken = sr.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                CommunicationError?.Invoke(this, ex);
            }

            ValidationCompleted?.Invoke(this, EventArgs.Empty);
            return isValid;
        }

        public string GetToken(string key)
        {
            return string.Empty;
        }

        /// <summary>
        /// Send a report to the call home server
        /// </summary>
        /// <param name="report">The report</param>
        /// <returns>true if the report was sent correctly</returns>
        public bool SendReport(ScanReportModel report)
        {
            SendReportStarted?.Invoke(this, EventArgs.Empty);
            bool isAccepted = false;

            try
            {
                // The caller's report object is changed in place to carry the configured key.
                report.Key = settings.License.Key;
                string serializedReport = JsonConvert.SerializeObject(report);

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(BuildUri(settings.Url, "/pet/reports"));
                request.Method = "POST";
                request.ContentType = "application/json";
                request.CachePolicy = new RequestCachePolicy(RequestCacheLevel.NoCacheNoStore);
                request.Headers["Authorization"] = "Bearer " + communicationToken;

                using (StreamWriter sw = new StreamWriter(request.GetRequestStream()))
                {
                    sw.Write(serializedReport);
                    sw.Flush();
                    sw.Close();
                }

                var response = (HttpWebResponse)request.GetResponse();
                // Only 202 counts as success; a 200 returns false.
                isAccepted = response.StatusCode == HttpStatusCode.Accepted;
                response.Close();
            }
            catch (Exception ex)
            {
                CommunicationError?.Invoke(this, ex);
            }

            SendReportCompleted?.Invoke(this, EventArgs.Empty);
            return isAccepted;
        }

        /// <summary>
        /// Remove the license
        /// </summary>
        /// <returns>true if the license was removed</returns>
        public bool RemoveLicense()
        {
            RemoveStarted?.Invoke(this, EventArgs.Empty);
            bool result = false;
            try
            {
                // The license key alone forms the path, and only a 204 response counts as removed.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(BuildUri(settings.Url, "/" + settings.License.Key));
                request.Method = "DELETE";

                var response = (HttpWebResponse)request.GetResponse();
                result = response.StatusCode == HttpStatusCode.NoContent;
                response.Close();
            }
            catch (Exception ex)
            {
                CommunicationError?.Invoke(this, ex);
            }

            RemoveCompleted?.Invoke(this, EventArgs.Empty);
            return result;
        }

        /// <summary>
        /// Send a query to the breach server and retrieve breached account information
        /// </summary>
        /// <param name="domains">domain list</param>
        /// <returns>An object with the server response or null if there is an error</returns>
        public object[] GetBreachInformation(string[] domains)
        {
            var jsonObjects = new List<object>();
            if (domains == null || domains.Length == 0)
            {
                LogManager.Instance.Error("Domain list is empty");
                return null;
            }

            LogManager.Instance.Info($"Processing {domains.Length} domains");
            // Batch size for each query request. It shrinks on timeouts and never grows back
            // within one call.
            int step = 80;
            int last = 0;
            RetrievalStarted?.Invoke(this, EventArgs.Empty);
            do
            {
                if (abortOperations)
                {
                    LogManager.Instance.InfoFormat("Getting BPT data aborted");
                    break;
                }

                try
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(BuildUri(settings.BptUrl, "/query"));
                    request.Method = "POST";
                    request.ContentType = "application/json";
                    request.CachePolicy = new RequestCachePolicy(RequestCacheLevel.NoCacheNoStore);
                    request.Headers["Authorization"] = "Bearer " + communicationToken;

                    using (StreamWriter sw = new StreamWriter(request.GetRequestStream()))
                    {
                        StringBuilder requestBuilder = new StringBuilder();

                        requestBuilder.Append("[");
                        for (var i = last; i < last + step && i < domains.Length; i++)
                        {
                            requestBuilder.Append("\"" + domains[i] + "\",");
                        }

                        // Each domain is written with a trailing comma, so this appends a second
                        // comma and the Replace below removes the ",," pair. Example: ["a","b",,]
                        // becomes ["a","b"]. An empty batch gives [,] which becomes [].
                        requestBuilder.Append(",]"); // also remove last entry generated before
                        var requestBody = requestBuilder.ToString().Replace(",,", string.Empty);
                        sw.Write(requestBody);

                        LogManager.Instance.InfoFormat("Getting breach info for {0}", requestBody);
                    }

                    var response = (HttpWebResponse)request.GetResponse();

                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        JsonSerializer serializer = new JsonSerializer();
                        using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                        {
                            jsonObjects.Add(serializer.Deserialize(sr, typeof(object)));
                        }
                    }
                    response.Close();
                    // The step advances even when the status is not OK, so that batch is skipped
                    // without any result being added.
                    last += step;
                }
                catch (Exception e)
                {
                    // Any WebException other than a 504 stops the whole retrieval and discards the
                    // batches already collected, so the caller gets null instead of a partial
                    // result.
                    if (e is WebException && !e.Message.Contains("(504)"))
                    {
                        LogManager.Instance.ErrorFormat("Erorr getting breach data: {0}, index:{1}", e.Message, last);
                        CommunicationError?.Invoke(this, e);
                        jsonObjects = null;
                        break;
                    }
                    LogManager.Instance.InfoFormat("Timeout expired getting breach data: {0}, step:{1}, index:{2}", e.Message, step, last);
                    // A WebException whose message contains "(504)", or any other exception type,
                    // lands here: the batch is retried from the same index with half the size.
                    // Example: 80 becomes 40, then 20. Once the step reaches 0 there is no batch left
                    // to retry, so the retrieval stops as on any other error.
                    step = step / 2;
                    if (step == 0)
                    {
                        CommunicationError?.Invoke(this, e);
                        jsonObjects = null;
                        break;
                    }
                }
            } while (last < domains.Length);
            RetrievalCompleted?.Invoke(this, EventArgs.Empty);

            if (jsonObjects == null)
            {
                LogManager.Instance.InfoFormat("No breach info available");
            }
            return jsonObjects?.ToArray();
        }

        /// <summary>
        /// Send a query to the eec server and retrieve eec account information
        /// </summary>
        /// <param name="domain">The domain</param>
        /// <returns>An object with the server response or null if there is an error</returns>
        public object GetEECData(string domain)
        {
            try
            {
                LogManager.Instance.Info($"Starting EEC data retrieval for {domain}");
                // Trailing slashes and backslashes are trimmed, and the scheme is added here, so
                // the setting must be a bare host.
                var eecUrl = settings.EecUrl.TrimEnd('\\', '/');
                var body = $"{{\"domain\":\"{domain}\"}}";
                var endpoint = $"https://{eecUrl}/v1/analysis";
                var response = QueryEECServer(endpoint, "POST", body);
                // The POST must return a JSON object with an "id"; otherwise there is nothing to
                // poll, and this returns null.
                string id = response?.id?.Value;
                if (id == null)
                {
                    LogManager.Instance.ErrorFormat("EEC parsing error from {0}", response?.ToString() ?? "N/A");
                    return null;
                }

                endpoint = $"https://{eecUrl}/v1/analysis/{id}";
                // The GET waits 30 s before each attempt and retries on WebException until the 600
                // s window ends. It returns null if it times out or is aborted.
                response = QueryEECServer(endpoint);
                LogManager.Instance.Info($"Finished EEC data retrieval for {domain}");
                return response;
            }
            catch (Exception e)
            {
                LogManager.Instance.ErrorFormat("Error getting EEC data: {0}", e.Message);
                return null;
            }
        }

        /// <summary>
        /// Send a query to the EEC server and handle the results
        /// </summary>
        /// <param name="endpoint">The request endpoint</param>
        /// <param name="method">The HTTP method</param>
        /// <param name="body">The request body</param>
        /// <returns>The EEC object response</returns>
        private dynamic QueryEECServer(string endpoint, string method = "GET", string body = null)
        {
            dynamic responseObject = null;
            var startTime = DateTime.Now;
            do
            {
                try
                {
                    var request = WebRequest.Create(endpoint);
                    request.Method = method;
                    request.ContentType = "application/javascript";
                    request.CachePolicy = new RequestCachePolicy(RequestCacheLevel.NoCacheNoStore);
                    request.Headers["Authorization"] = "Bearer " + communicationToken;
                    if (!string.IsNullOrEmpty(body))
                    {
                        using (var requestStream = request.GetRequestStream())
                        {
                            var bodyBytes = Encoding.ASCII.GetBytes(body);
                            requestStream.Write(bodyBytes, 0, bodyBytes.Length);
                        }
                    }

                    // The server needs time to produce the data, so wait (30s) before getting the results
                    if (request.Method.ToUpperInvariant() == "GET")
                    {
                        for (var timeWait = 0; !abortOperations && timeWait < WaitTimeBeforeGettingResults; timeWait += 1000)
                        {
                            Thread.Sleep(1000);
                        }
                    }

                    // On abort the request already created is dropped and null is returned. The
                    // abort flag stays set until Reset is called.
                    if (abortOperations)
                    {
                        LogManager.Instance.Info("EEC query aborted");
                        break;
                    }

                    using (var response = request.GetResponse())
                    using (var dataStream = response.GetResponseStream())
                    {
                        var reader = new StreamReader(dataStream);
                        JsonSerializer serializer = new JsonSerializer();
                        responseObject = serializer.Deserialize(reader, typeof(object));
                    }

                    break;
                }
                catch (WebException ex)
                {
                    LogManager.Instance.ErrorFormat("Error reading eec data from server {0}, method {1}, retrying..", ex.Message, method);
                }

                if (abortOperations) break;
            } while (DateTime.Now - startTime < TimeSpan.FromSeconds(ServerQueryTimeout));

            return responseObject;
        }

        /// <summary>
        /// Helper method to build the request Uri
        /// </summary>
        /// <param name="host">The host</param>
        /// <param name="path">The request path</param>
        /// <returns>The built Uri</returns>
        private Uri BuildUri(string host, string path)
        {
            UriBuilder builder = new UriBuilder
            {
                Scheme = "https://",
                Host = host,
            };
            builder.Path += path;
            // This collapses the double slash produced when the default "/" path is joined with a
            // path that starts with "/".
            builder.Path = builder.Path.Replace("//", "/");

            return builder.Uri;
        }
    }
}
