/*
 * Gets a service token by POSTing to AWS_Environment.SERVICE, then sends that token as the
 * Authorization header on later calls: asking AWS_Environment.SERVICE_DOWNLINK for a download URL
 * for a key, reading size and modified details from a JSON file listing at a given URL, and
 * downloading a URL to a local path. Every public method that needs a token fetches a new one
 * first, and nothing is cached between calls. Failures are written to the console and come back as
 * an empty string, null or false, never as exceptions. The async methods wrap blocking RestSharp
 * and WebClient calls in Task.Run, and the WithoutAsync region repeats the token, link and
 * download steps synchronously. The plain classes at the top are JSON shapes filled by these
 * methods and by JSONConfigFileListClass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System.IO;
using System.Threading.Tasks;
namespace Analog.AWSCloud
{
    #region Config_JSON_Deserialize

    /// <summary>
    /// One entry of the config file list. Every field is a string, so JSON values are compared as
    /// text, and IsInternal is matched against the exact text "false" by JSONConfigFileListClass.
    /// </summary>
    public class DCFGFile
    {
        public string FileName { get; set; }
        public string Description { get; set; }
        public string Category { get; set; }
        public string PartNum { get; set; }
        public string Author { get; set; }
        public string Date { get; set; }
        public string Rev { get; set; }
        public string RelNum { get; set; }
        public string IsInternal { get; set; }
    }

    /// <summary>
    /// Root shape that JsonConvert fills in Parse_ADPD_ConfigFileListJSON. If the JSON has no
    /// DCFGFile array, DCFGFile stays null and the loop over it there throws.
    /// </summary>
    public class RootObject_ADPDConfigFileList
    {
        public string ConfigFields { get; set; }
        public List<DCFGFile> DCFGFile { get; set; }
    }

    /// <summary>
    /// Filled by GetInstallerInfoAsync, which sets only InstallerName and InstallerSize, so
    /// InstallerVersion and LastModified stay null.
    /// </summary>
    public class UpdateDetails
    {
        public string InstallerName { get; set; }
        public string InstallerVersion { get; set; }
        public string InstallerSize { get; set; }
        public string LastModified { get; set; }
    }
    /// <summary>
    /// Size is read with Value&lt;long&gt;, so a "Size" value that cannot convert to a number
    /// throws inside the caller's try block and the caller returns null.
    /// </summary>
    public class DownloadFileDetails
    {
        public string LastModified { get; set; }
        public long Size { get; set; }
    }

    #endregion Config_JSON_Deserialize
    /// <summary>
    /// Static helpers with no fields of their own. The only state shared between calls is the
    /// process-wide ServicePointManager.SecurityProtocol set during token requests.
    /// </summary>
    class ADPD_ServiceManager
    {
        /// <summary>
        /// Handles service token aquisition 
        /// </summary>
        /// <returns>String containing service token</returns>
        static async Task<string> Get_ServiceToken()
        {
            // Stays empty when the request fails or the reply has no "serviceToken", and callers
            // test for string.Empty to skip their own request.
            string serviceToken = string.Empty;
            await Task.Run(() =>
            {
                try
                {
                    // This is a process-wide setting, so it also applies to later WebClient
                    // downloads in DownloadFileToLocalAsync once any token has been requested.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    var serviceTokenClient = new RestClient(AWS_Environment.SERVICE);
                    var serviceTokenRequest = new RestRequest(Method.POST);
                    serviceTokenRequest.AddHeader("Postman-Token", "abdbc601-3eca-4fdd-9df8-9470837a3cde");
                    serviceTokenRequest.AddHeader("cache-control", "no-cache");
                    serviceTokenRequest.AddHeader("Content-Type", "application/json");
                    serviceTokenRequest.AddHeader("Authorization", "AKT <SERVICE_API_KEY>");
                    serviceTokenRequest.AddParameter("undefined", "{\n\t\"serviceCode\": \"hcr\",\n\t\"organizationId\": \"<ORGANIZATION_ID>\",\n\t\"name\": \"limited\"\n}", ParameterType.RequestBody);
                    // Execute reports HTTP and network failures in the response instead of
                    // throwing. An empty or non-JSON Content makes JObject.Parse throw, which
                    // lands in the catch and leaves the token empty.
                    IRestResponse serviceTokenResponse = serviceTokenClient.Execute(serviceTokenRequest);
                    var jObject = JObject.Parse(serviceTokenResponse.Content);
                    // GetValue returns null when the key is absent, so a JSON reply without
                    // "serviceToken" also yields an empty token.
                    var serviceTokenInfo = jObject.GetValue("serviceToken");
                    if (serviceTokenInfo != null)
                    {
                        serviceToken = serviceTokenInfo.ToString();
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Exception in Get_ServiceToken API = " + ex);
                }
            });
            // The lambda writes the captured variable, and the awaited Task.Run has finished
            // before it is read here.
            return serviceToken;
        }
        /// <summary>
        /// POSTs {"key": fileName} to SERVICE_DOWNLINK with a new token and returns the "url" field
        /// of the reply. It returns an empty string when there is no token, no "url", or any
        /// failure.
        /// </summary>
        public static async Task<string> GetDownLinkAsync(string fileName)
        {
            string Downlink = string.Empty;
            string serviceToken = await Get_ServiceToken();
            // With no token, no request is sent and the empty string is returned at once.
            if (serviceToken != string.Empty)
            {
                await Task.Run(() =>
                    {
                        try
                        {
                            // The starting value is overwritten by the out parameter of
                            // TryGetValue, which sets it to null when "url" is missing; the null
                            // check below relies on that.
                            JToken fileDownlink = string.Empty;
                            var downlinkClient = new RestClient(AWS_Environment.SERVICE_DOWNLINK);
                            var downlinkRequest = new RestRequest(Method.POST);
                            downlinkRequest.AddHeader("Postman-Token", "6fab1709-40a4-4e7f-b327-9df21495c514");
                            downlinkRequest.AddHeader("cache-control", "no-cache");
                            downlinkRequest.AddHeader("Content-Type", "application/json");
                            // The token goes out as the bare header value, without the scheme
                            // prefix used on the token request itself.
                            downlinkRequest.AddHeader("Authorization", serviceToken);
                            // fileName is pasted between quotes as written. For example,
                            // "configs/a.dcfg" gives the body {"key": "configs/a.dcfg"}.
                            downlinkRequest.AddParameter("undefined", "{\n\t\"key\": \"" + fileName + "\"\n}", ParameterType.RequestBody);

                            IRestResponse DownlinkResponse = downlinkClient.Execute(downlinkRequest);
                            JObject requestToIOT = JObject.Parse(DownlinkResponse.Content);
                            requestToIOT.TryGetValue("url", out fileDownlink);
                            if (fileDownlink != null)
                            {
                                Downlink = fileDownlink.ToString();
                            }

                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Exception in GetDownLink API = " + ex);
                        }
                    });
            }
            return Downlink;
        }
        /// <summary>
        /// Returns true only when DownloadFile completes without an exception. Any failure,
        /// including a failure to create the directory, returns false.
        /// </summary>
        public static async Task<bool> DownloadFileToLocalAsync(string DownLoadURL, string LocalDestinationPath)
        {
            bool status = false;
            await Task.Run(() =>
                {
                    try
                    {
                        // LocalDestinationPath needs a directory part. For a bare name such as
                        // "a.dcfg" this yields an empty string, CreateDirectory then throws, and
                        // the method returns false without downloading.
                        string directory = System.IO.Path.GetDirectoryName(LocalDestinationPath);
                        if (!System.IO.Directory.Exists(directory))
                        {
                            System.IO.Directory.CreateDirectory(directory);
                        }
                        using (WebClient client = new WebClient())
                        {
                            client.DownloadFile(DownLoadURL, LocalDestinationPath);
                        }
                        // Reached only after DownloadFile has returned, so true means the transfer
                        // finished.
                        status = true;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Exception in DownloadFileToLocal API = " + ex);
                    }
                });
            return status;
        }
        /// <summary>
        /// GETs UpdateURL, expects a JSON array of file entries, and copies Key and Size from the
        /// first entry. It returns null without a token or when parsing fails, and an UpdateDetails
        /// with null fields when the array is empty.
        /// </summary>
        public static async Task<UpdateDetails> GetInstallerInfoAsync(string UpdateURL)
        {
            UpdateDetails updateDetailInst = null;
            try
            {
                string serviceToken = await Get_ServiceToken();
                await Task.Run(() =>
                    {
                        if (serviceToken != string.Empty)
                        {
                            var FilesClient = new RestClient(UpdateURL);
                            var FilesRequest = new RestRequest(Method.GET);
                            FilesRequest.AddHeader("Postman-Token", "a0bc1570-b630-4db5-a1a4-407feadecec8");
                            FilesRequest.AddHeader("cache-control", "no-cache");
                            FilesRequest.AddHeader("Content-Type", "application/json");
                            FilesRequest.AddHeader("Authorization", serviceToken);
                            IRestResponse FilesResponse = FilesClient.Execute(FilesRequest);
                            // Exceptions thrown inside Task.Run come back through the await and
                            // are handled by the outer catch, unlike Get_ServiceToken, which
                            // catches inside its lambda.
                            JArray requestToIOT = JArray.Parse(FilesResponse.Content);
                            updateDetailInst = new UpdateDetails();

                            // Only the first entry is used, in whatever order the server lists
                            // them.
                            if (requestToIOT.Count > 0)
                            {
                                var FilesList = requestToIOT.ElementAt(0);
                                updateDetailInst.InstallerName = FilesList.Value<string>("Key");
                                // Size is kept as text here, whereas DownloadFileDetails converts
                                // it to a long.
                                updateDetailInst.InstallerSize = FilesList.Value<string>("Size");
                            }
                        }
                    });
            }
            catch (Exception ex)
            {
                Console.WriteLine("EXception in GetConfigListAsync API = " + ex);
            }
            return updateDetailInst;
        }
        /// <summary>
        /// Sends the same kind of listing request as GetInstallerInfoAsync, but creates the result
        /// only when the array is non-empty, so an empty listing returns null. It reads
        /// LastModified and Size from the first entry.
        /// </summary>
        public static async Task<DownloadFileDetails> GetDocInfoAsync(string DocURL)
        {
            DownloadFileDetails downloadFileInfoInst = null;
            try
            {
                string serviceToken = await Get_ServiceToken();
                await Task.Run(() =>
                {
                    if (serviceToken != string.Empty)
                    {
                        var FilesClient = new RestClient(DocURL);
                        var FilesRequest = new RestRequest(Method.GET);
                        FilesRequest.AddHeader("Postman-Token", "a0bc1570-b630-4db5-a1a4-407feadecec8");
                        FilesRequest.AddHeader("cache-control", "no-cache");
                        FilesRequest.AddHeader("Content-Type", "application/json");
                        FilesRequest.AddHeader("Authorization", serviceToken);
                        IRestResponse FilesResponse = FilesClient.Execute(FilesRequest);
                        JArray requestToIOT = JArray.Parse(FilesResponse.Content);

                        if (requestToIOT.Count > 0)
                        {
                            downloadFileInfoInst = new DownloadFileDetails();
                            var FilesList = requestToIOT.ElementAt(0);
                            downloadFileInfoInst.LastModified = FilesList.Value<string>("LastModified");
                            downloadFileInfoInst.Size = FilesList.Value<long>("Size");
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetDocInfoAsync API = " + ex);
            }
            return downloadFileInfoInst;
        }
        /// <summary>
        /// Lists URLDirectory and looks for the entry whose Key equals "configs/" + fileNameURL.
        /// For example, fileNameURL "x.dcfg" matches the Key "configs/x.dcfg", and the default ""
        /// matches only "configs/".
        /// </summary>
        public static async Task<DownloadFileDetails> GetDownloadFileInfoAsync(string URLDirectory, string fileNameURL="")
        {
            DownloadFileDetails FileDetailsInst = null;
            try
            {
                string serviceToken = await Get_ServiceToken();
                await Task.Run(() =>
                    {
                        if (serviceToken != string.Empty)
                        {
                            var FilesClient = new RestClient(URLDirectory);
                            var FilesRequest = new RestRequest(Method.GET);
                            FilesRequest.AddHeader("Postman-Token", "a0bc1570-b630-4db5-a1a4-407feadecec8");
                            FilesRequest.AddHeader("cache-control", "no-cache");
                            FilesRequest.AddHeader("Content-Type", "application/json");
                            FilesRequest.AddHeader("Authorization", serviceToken);
                            IRestResponse FilesResponse = FilesClient.Execute(FilesRequest);
                            JArray requestToIOT = JArray.Parse(FilesResponse.Content);
                            if (requestToIOT.Count > 0)
                            {
                                // The object is created before any match is found, so a non-empty
                                // listing without a matching key returns LastModified null and
                                // Size 0 rather than null.
                                FileDetailsInst = new DownloadFileDetails();
                                // The prefix is added once, before the loop, so every entry is
                                // compared against the same full key.
                                fileNameURL = "configs/" + fileNameURL;
                                // The loop does not stop at a match, so if several entries share
                                // the key, the last one's values are kept.
                                foreach (var FilesList in requestToIOT)
                                {
                                    if (FilesList.Value<string>("Key") == fileNameURL)
                                    {
                                        FileDetailsInst.LastModified = FilesList.Value<string>("LastModified");
                                        FileDetailsInst.Size = FilesList.Value<long>("Size");
                                    }
                                }
                            }
                        }
                    });
            }
            catch (Exception ex)
            {
                Console.WriteLine("EXception in GetDocInfoAsync API = " + ex);
            }
            return FileDetailsInst;
        }

#region WithoutAsync

        /// <summary>
        /// Handles service token aquisition
        /// </summary>
        /// <returns>String containing service token</returns>
        static string GetServiceTokenWithoutAsync()
        {
            // Sends the same request as Get_ServiceToken, but on the calling thread, so that
            // thread blocks until the reply arrives or the request fails.
            string serviceToken = string.Empty;
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                var serviceTokenClient = new RestClient(AWS_Environment.SERVICE);
                var serviceTokenRequest = new RestRequest(Method.POST);
                serviceTokenRequest.AddHeader("Postman-Token", "abdbc601-3eca-4fdd-9df8-9470837a3cde");
                serviceTokenRequest.AddHeader("cache-control", "no-cache");
                serviceTokenRequest.AddHeader("Content-Type", "application/json");
                serviceTokenRequest.AddHeader("Authorization", "AKT <SERVICE_API_KEY>");
                serviceTokenRequest.AddParameter("undefined", "{\n\t\"serviceCode\": \"hcr\",\n\t\"organizationId\": \"<ORGANIZATION_ID>\",\n\t\"name\": \"limited\"\n}", ParameterType.RequestBody);
                IRestResponse serviceTokenResponse = serviceTokenClient.Execute(serviceTokenRequest);
                var jObject = JObject.Parse(serviceTokenResponse.Content);
                var serviceTokenInfo = jObject.GetValue("serviceToken");
                if (serviceTokenInfo != null)
                {
                    serviceToken = serviceTokenInfo.ToString();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Get_ServiceToken API = " + ex);
            }
            return serviceToken;
        }
        /// <summary>
        /// Synchronous twin of DownloadFileToLocalAsync with the same directory rule and the same
        /// true/false result.
        /// </summary>
        public static bool DownloadFileToLocal(string DownLoadURL, string LocalDestinationPath)
        {
            bool status = false;
            try
            {
                string directory = System.IO.Path.GetDirectoryName(LocalDestinationPath);
                if (!System.IO.Directory.Exists(directory))
                {
                    System.IO.Directory.CreateDirectory(directory);
                }
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(DownLoadURL, LocalDestinationPath);
                }
                status = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DownloadFileToLocal API = " + ex);
            }
            return status;
        }
        /// <summary>
        /// Synchronous twin of GetDownLinkAsync. It gets its token from GetServiceTokenWithoutAsync
        /// and returns an empty string on any failure.
        /// </summary>
        public static string GetDownLink(string fileName)
        {
            string Downlink = string.Empty;
            string serviceToken = GetServiceTokenWithoutAsync();
            if (serviceToken != string.Empty)
            {
                try
                {
                    JToken fileDownlink = string.Empty;
                    var downlinkClient = new RestClient(AWS_Environment.SERVICE_DOWNLINK);
                    var downlinkRequest = new RestRequest(Method.POST);
                    downlinkRequest.AddHeader("Postman-Token", "6fab1709-40a4-4e7f-b327-9df21495c514");
                    downlinkRequest.AddHeader("cache-control", "no-cache");
                    downlinkRequest.AddHeader("Content-Type", "application/json");
                    downlinkRequest.AddHeader("Authorization", serviceToken);
                    downlinkRequest.AddParameter("undefined", "{\n\t\"key\": \"" + fileName + "\"\n}", ParameterType.RequestBody);

                    IRestResponse DownlinkResponse = downlinkClient.Execute(downlinkRequest);
                    JObject requestToIOT = JObject.Parse(DownlinkResponse.Content);
                    requestToIOT.TryGetValue("url", out fileDownlink);
                    if (fileDownlink != null)
                    {
                        Downlink = fileDownlink.ToString();
                    }

                }
                catch (Exception ex)
                {
                    Console.WriteLine("Exception in GetDownLink API = " + ex);
                }
            }
            return Downlink;
        }
#endregion WithoutAsync

    }
}
