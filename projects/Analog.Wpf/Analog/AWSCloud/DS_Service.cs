/*
 * Gets a service token from a fixed token endpoint and uses it as the Authorization header for
 * later requests. With that token it asks a downlink endpoint for a download URL for a key, and
 * reads file metadata from caller-supplied listing URLs that return a JSON array of entries with
 * Key, Size and LastModified. It can also save a URL's content to a local path. The async methods
 * wrap blocking RestSharp and WebClient calls in Task.Run, while GetServiceTokenWithoutAsync,
 * DownloadFileToLocal and GetDownLink do the same steps synchronously. Failures are caught,
 * written to the console, and returned as an empty string, false or null instead of being thrown.
 */
using RestSharp;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Analog.AWSCloud
{
    /// <summary>
    /// Filled by GetInstallerInfoAsync, which sets only InstallerName and InstallerSize, taken from
    /// the first listing entry's Key and Size as text.
    /// </summary>
    public class UpdateDetails
    {
        public string InstallerName { get; set; }
        public string InstallerVersion { get; set; }
        public string InstallerSize{ get; set; }

        public string LastModified { get; set; }

    }

    /// <summary>
    /// Metadata of one listing entry; Size is read as a long, so a Size that cannot convert to long
    /// throws in the reading method.
    /// </summary>
    public class DownloadFileDetails
    {
        public string LastModified { get; set; }
        public long Size { get; set; }
    }

    internal class ADPD_ServiceManager
    {
        /// <summary>
        /// POSTs a fixed JSON body to the token endpoint and returns the response's "serviceToken"
        /// property as a string. The result is empty when that property is missing or anything
        /// throws, and callers use that empty string to skip their own request. The variable is
        /// written inside the lambda and read only after the await, so the task's result is visible
        /// on return.
        /// </summary>
        private static async Task<String> Get_ServiceToken()
        {
            string serviceToken = String.Empty;

            await Task.Run(() =>
            {
                try
                {
                    // This is a process-wide setting, so it also applies to every other
                    // ServicePointManager-based connection made after this point.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    var client = new RestClient("https://cloud-api.example/staging/tokens");
                    var request = new RestRequest(Method.POST);

                    request.AddHeader("Postman-Token", "abdbc601-3eca-4fdd-9df8-9470837a3cde");
                    request.AddHeader("cache-control", "no-cache");
                    request.AddHeader("Content-Type", "application/json");
                    request.AddHeader("Authorization", "AKT <API_KEY>");
                    request.AddParameter("undefined", "{\n\t\"serviceCode\": \"hcr\",\n\t\"organizationId\": \"<ORGANIZATION_ID>\",\n\t\"name\": \"limited\"\n}", ParameterType.RequestBody);
                    // Execute blocks, which is why the whole body runs inside Task.Run; if the
                    // content is not a JSON object, JObject.Parse throws and the catch leaves the
                    // token empty.
                    IRestResponse response = client.Execute(request);

                    JObject jsonObj = JObject.Parse(response.Content);
                    JToken tokenValueToken = jsonObj.GetValue("serviceToken");
                    if (tokenValueToken != null)
                    {
                        serviceToken = tokenValueToken.ToString();
                    }
                }
                catch (Exception exception)
                {
                    System.Console.WriteLine("Exception in Get_ServiceToken API = " + exception);
                }
            });
            return serviceToken;
        }

        /// <summary>
        /// Gets a token first; only if it is non-empty does it POST {"key": fileName} to the
        /// downlink endpoint. It returns the response's "url" value, or an empty string when the
        /// token is empty, "url" is absent, or the request or parse throws.
        /// </summary>
        public static async Task<string> GetDownLinkAsync(string fileName)
        {
            string Downlink = String.Empty;
            var serviceToken = await Get_ServiceToken();
            if (serviceToken != String.Empty)
            {
                await Task.Run(() =>
                {
                    try
                    {
                        // The initial value is overwritten by TryGetValue, which sets it to null
                        // when "url" is missing, so the null check below is what detects absence.
                        JToken value = string.Empty;
                        var client = new RestClient("https://cloud-api.example/staging/ds/downlink");
                        var request = new RestRequest(Method.POST);
                        request.AddHeader("Postman-Token", "6fab1709-40a4-4e7f-b327-9df21495c514");
                        request.AddHeader("cache-control", "no-cache");
                        request.AddHeader("Content-Type", "application/json");
                        request.AddHeader("Authorization", serviceToken);
                        request.AddParameter("undefined", "{\n\t\"key\": \"" + fileName + "\"\n}", ParameterType.RequestBody);
                        IRestResponse response = client.Execute(request);
                        JObject json = JObject.Parse(response.Content);
                        json.TryGetValue("url", out value);
                        if (value != null)
                        {
                            Downlink = value.ToString();
                        }
                    }
                    catch (Exception exception)
                    {
                        System.Console.WriteLine("Exception in GetDownLink API = " + exception);
                    }
                });
            }
            return Downlink;
        }

        /// <summary>
        /// Creates the destination's parent folder if needed, then downloads the URL to that file.
        /// Returns true only when DownloadFile completes without throwing. No service token is
        /// fetched or sent here. For a bare file name such as "setup.exe", GetDirectoryName yields
        /// an empty string, CreateDirectory then throws, and the result is false.
        /// </summary>
        public static async Task<bool> DownloadFileToLocalAsync(string DownLoadURL, string LocalDestinationPath)
        {
            bool status = false;
            await Task.Run(() =>
            {
                try
                {
                    string getFolderPath = Path.GetDirectoryName(LocalDestinationPath);
                    if (!Directory.Exists(getFolderPath))
                    {
                        Directory.CreateDirectory(getFolderPath);
                    }
                    using (WebClient client = new WebClient())
                    {
                        client.DownloadFile(DownLoadURL, LocalDestinationPath);
                    }
                    status = true;
                }
                catch (Exception exception)
                {
                    System.Console.WriteLine("Exception in DownloadFileToLocal API = " + exception);
                }
            });
            return status;
        }

        /// <summary>
        /// GETs UpdateURL with the token and parses the body as a JSON array; the first element's
        /// Key and Size become InstallerName and InstallerSize. For
        /// [{"Key":"x.msi","Size":1048576}] this gives "x.msi" and "1048576". The try encloses the
        /// await, so exceptions from inside the task land in this catch and the result stays null.
        /// The result is also null when the token is empty, while an empty array yields an
        /// UpdateDetails with null fields.
        /// </summary>
        public static async Task<UpdateDetails> GetInstallerInfoAsync(string UpdateURL)
        {
            UpdateDetails updateDetailInst = null;
            try
            {
                var serviceToken = await Get_ServiceToken();
                await Task.Run(() =>
                {
                    if (serviceToken != String.Empty)
                    {
                        RestClient UpdateRequest = new RestClient(UpdateURL);
                        RestRequest getRequest = new RestRequest(Method.GET);
                        getRequest.AddHeader("Postman-Token", "a0bc1570-b630-4db5-a1a4-407feadecec8");
                        getRequest.AddHeader("cache-control", "no-cache");
                        getRequest.AddHeader("Content-Type", "application/json");
                        getRequest.AddHeader("Authorization", serviceToken);
                        IRestResponse responseUpdateDetail = UpdateRequest.Execute(getRequest);
                        JArray FileNames = JArray.Parse(responseUpdateDetail.Content);
                        // Created before the count check, so an empty array returns an object
                        // rather than null, unlike the two methods below.
                        updateDetailInst = new UpdateDetails();
                        if (FileNames.Count > 0)
                        {
                            var FileDetail = FileNames.ElementAt(0);
                            updateDetailInst.InstallerName = FileDetail.Value<string>("Key");
                            updateDetailInst.InstallerSize = FileDetail.Value<string>("Size");
                        }
                    }
                });

            }
            catch (Exception ex)
            {
                System.Console.WriteLine("EXception in GetConfigListAsync API = " + ex?.ToString());
            }
            return updateDetailInst;
        }

        /// <summary>
        /// Same request as GetInstallerInfoAsync, but reads LastModified and a long Size from the
        /// first entry. An empty array, an empty token or an exception gives null.
        /// </summary>
        public static async Task<DownloadFileDetails> GetDocInfoAsync(string DocURL)
        {
            DownloadFileDetails downloadFileInfoInst = null;
            try
            {
                var serviceToken = await Get_ServiceToken();
                await Task.Run(() =>
                {
                    if (serviceToken != String.Empty)
                    {
                        RestClient UpdateRequest = new RestClient(DocURL);
                        RestRequest getRequest = new RestRequest(Method.GET);
                        getRequest.AddHeader("Postman-Token", "a0bc1570-b630-4db5-a1a4-407feadecec8");
                        getRequest.AddHeader("cache-control", "no-cache");
                        getRequest.AddHeader("Content-Type", "application/json");
                        getRequest.AddHeader("Authorization", serviceToken);
                        IRestResponse responseUpdateDetail = UpdateRequest.Execute(getRequest);
                        JArray FileNames = JArray.Parse(responseUpdateDetail.Content);
                        if (FileNames.Count > 0)
                        {
                            // Assigned before the fields are read, so if Size fails to convert the
                            // caller still receives this object with LastModified set and Size 0.
                            downloadFileInfoInst = new DownloadFileDetails();
                            var FileDetail = FileNames.ElementAt(0);
                            downloadFileInfoInst.LastModified = FileDetail.Value<string>("LastModified");
                            downloadFileInfoInst.Size = FileDetail.Value<long>("Size");

                        }
                    }
                });
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Exception in GetDocInfoAsync API = " + ex?.ToString());
            }
            return downloadFileInfoInst;
        }

        /// <summary>
        /// Lists URLDirectory and scans every entry for a Key equal to "configs/" plus fileNameURL.
        /// For example, "a.dcfg" is matched against "configs/a.dcfg". With the default "", only a
        /// Key of exactly "configs/" matches. A non-empty array with no match returns an object
        /// with null LastModified and Size 0, not null.
        /// </summary>
        public static async Task<DownloadFileDetails> GetDownloadFileInfoAsync(string URLDirectory,string fileNameURL = "")
        {
            DownloadFileDetails FileDetailsInst = null;
            try
            {
                var serviceToken = await Get_ServiceToken();
                await Task.Run(() =>
                {
                    if (serviceToken != String.Empty)
                    {
                        RestClient UpdateRequest = new RestClient(URLDirectory);
                        RestRequest getRequest = new RestRequest(Method.GET);
                        getRequest.AddHeader("Postman-Token", "a0bc1570-b630-4db5-a1a4-407feadecec8");
                        getRequest.AddHeader("cache-control", "no-cache");
                        getRequest.AddHeader("Content-Type", "application/json");
                        getRequest.AddHeader("Authorization", serviceToken);
                        IRestResponse responseUpdateDetail = UpdateRequest.Execute(getRequest);
                        JArray FileNames = JArray.Parse(responseUpdateDetail.Content);
                        if (FileNames.Count > 0)
                        {
                            FileDetailsInst = new DownloadFileDetails();
                            fileNameURL = "configs/" + fileNameURL;
                            foreach (var filedetails in FileNames)
                            {
                                // All entries are visited without stopping, so when several keys
                                // match, the last one's values are the ones kept.
                                if(filedetails.Value<string>("Key") == fileNameURL)
                                {
                                    FileDetailsInst.LastModified = filedetails.Value<string>("LastModified");
                                    FileDetailsInst.Size = filedetails.Value<long>("Size");
                                }
                            }
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("EXception in GetDocInfoAsync API = " + ex?.ToString());
            }
            return FileDetailsInst;

        }

       
        /// <summary>
        /// Blocking counterpart of Get_ServiceToken with the same request and fallbacks;
        /// GetDownLink uses it so that no task is created.
        /// </summary>
        private static string GetServiceTokenWithoutAsync()
        {
            string serviceToken = String.Empty;
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                var client = new RestClient("https://cloud-api.example/staging/tokens");
                var request = new RestRequest(Method.POST);
                request.AddHeader("Postman-Token", "abdbc601-3eca-4fdd-9df8-9470837a3cde");
                request.AddHeader("cache-control", "no-cache");
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Authorization", "AKT <API_KEY>");
                request.AddParameter("undefined", "{\n\t\"serviceCode\": \"hcr\",\n\t\"organizationId\": \"<ORGANIZATION_ID>\",\n\t\"name\": \"limited\"\n}", ParameterType.RequestBody);
                IRestResponse response = client.Execute(request);
                JObject jsonObj = JObject.Parse(response.Content);
                JToken tokenValueToken = jsonObj.GetValue("serviceToken");
                if (tokenValueToken != null)
                {
                    serviceToken = tokenValueToken.ToString();
                }
            }
            catch (Exception exception)
            {
                System.Console.WriteLine("Exception in Get_ServiceToken API = " + exception);
            }
            return serviceToken;
        }

        /// <summary>
        /// Blocking counterpart of DownloadFileToLocalAsync, with the same folder creation, the
        /// same bare-file-name outcome and the same true/false result.
        /// </summary>
        public static bool DownloadFileToLocal(string DownLoadURL, string LocalDestinationPath)
        {
            bool status = false;
            try
            {
                string getFolderPath = Path.GetDirectoryName(LocalDestinationPath);
                if (!Directory.Exists(getFolderPath))
                {
                    Directory.CreateDirectory(getFolderPath);
                }
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(DownLoadURL, LocalDestinationPath);
                }
                status = true;
            }
            catch (Exception exception)
            {
                System.Console.WriteLine("Exception in DownloadFileToLocal API = " + exception);
            }
            return status;
        }

        /// <summary>
        /// Blocking counterpart of GetDownLinkAsync: token first, then the downlink POST, returning
        /// "url" or an empty string.
        /// </summary>
        public static string GetDownLink(string fileName)
        {
            string Downlink = String.Empty;
            var serviceToken = GetServiceTokenWithoutAsync();

            if (serviceToken != String.Empty)
            {

                try
                {
                    // As in the async version, TryGetValue replaces this with null when "url" is
                    // missing.
                    JToken value = string.Empty;
                    var client = new RestClient("https://cloud-api.example/staging/ds/downlink");
                    var request = new RestRequest(Method.POST);
                    request.AddHeader("Postman-Token", "6fab1709-40a4-4e7f-b327-9df21495c514");
                    request.AddHeader("cache-control", "no-cache");
                    request.AddHeader("Content-Type", "application/json");
                    request.AddHeader("Authorization", serviceToken);
                    request.AddParameter("undefined", "{\n\t\"key\": \"" + fileName + "\"\n}", ParameterType.RequestBody);
                    IRestResponse response = client.Execute(request);
                    JObject JsonObject = JObject.Parse(response.Content);
                    JsonObject.TryGetValue("url", out value);
                    if (value != null)
                    {
                        Downlink = value.ToString();
                    }
                }
                catch (Exception exception)
                {
                    System.Console.WriteLine("Exception in GetDownLink API = " + exception);
                }
            }
            return Downlink;
        }
    }

}
