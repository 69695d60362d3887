/*
 * Talks to a cloud healthcare file service over REST to log in, upload gzip-compressed JSON log
 * files, confirm they arrived and record each upload locally. One shared instance holds the
 * session credentials and the endpoint paths. Login or Initialise_LoginTokens fills them and calls
 * SetEndpoint, and every later request builds its JSON body or query from those fields. An upload
 * takes two PUTs: the first returns an upload URL and S3 object key, the second sends the file
 * bytes there, and then uploadcomplete_process writes metadata, saves a LiteDB record,
 * decompresses the file and has csv_writerClass summarise it. Public flags such as
 * is_currentfile_uploaded and is_integrity_matched carry the outcome of the void methods, and
 * network calls are serialised through one static lock.
 */
using System;
using System.IO;
using System.Windows;
using System.Runtime.InteropServices;
using RestSharp;
using Newtonsoft.Json.Linq;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using auth;
using System.Windows.Forms;
using M2M2toJSON.Cloud;
using LiteDB;
using System.IO.Compression;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Dynamic;

namespace M2M2toJSON.Cloud
{
    public class JalnoVik
    {
        /// <summary>
        /// Static, so every instance shares it. upload and Search_FileID call
        /// uploadcomplete_process while holding it, and that reaches upload_metadata, which locks
        /// again; Monitor allows this re-entry on the same thread.
        /// </summary>
        static readonly object _cloudlock = new object();
        //boolean values to indicate the behaviour of the application
        public bool is_loggedin = false;
        /// <summary>
        /// Set by Search_FileID: true only when the search returned a matching record and its file
        /// name parsed without error.
        /// </summary>
        public bool is_lastfile_uploaded = false;
        /// <summary>
        /// Set by upload. It becomes true only after both the metadata PUT and the byte PUT return
        /// "OK".
        /// </summary>
        public bool is_currentfile_uploaded = false;
        /// <summary>
        /// Download resets this to false on entry, so a result from an earlier download never
        /// carries over.
        /// </summary>
        public bool is_integrity_matched = false;
        /// <summary>
        /// True only when Search_FileID fails with one of three transport error texts. Any other
        /// search failure clears it.
        /// </summary>
        public bool is_connection_error = false;
        /// <summary>
        /// Search_FileID reads this together with current_upload_option to decide whether a file
        /// already found in the cloud still goes through uploadcomplete_process.
        /// </summary>
        public bool is_WEBTimer_ON = false;
        /// <summary>
        /// savetoDB maps each value one-to-one onto UploadFileinfo.DB_upload_option when it stores
        /// a record.
        /// </summary>
        public enum upload_option { VSM, WEB,NONE}
        public string Participant_ID = "";
        /// <summary>
        /// Stays NONE until a caller changes it. With NONE, savetoDB stores NONE and Search_FileID
        /// skips completion processing.
        /// </summary>
        public upload_option current_upload_option = upload_option.NONE;
        //#############****Write AWS API Gateway URL Here****#############
        public string base_url = System.Configuration.ConfigurationManager.AppSettings["CLOUD_GATEWAY_URL"] ?? "https://gateway-primary.example/v2";

        // Instance of the csv_writerClass which computes the JSON summary once the file is uploaded to cloud
        csv_writerClass m_csvinst = null;
        /// <summary>
        /// Target folder for decompressed uploads, "log\Json" beside the executable. Compute_Json
        /// reads the summary input from here.
        /// </summary>
        private string gz_filepath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\log\\Json";
        /// <summary>
        /// Only Amazon_AWS_Login uses this. The other requests send the credentials held in the
        /// fields below.
        /// </summary>
        private auth.Auth m_auth = auth.Auth.Instance;

        /// <summary>
        /// SetEndpoint derives this and the three resources below from one base URL. Each call to
        /// SetEndpoint replaces all four.
        /// </summary>
        private string base_resource { get; set; }
        private string login_resource { get; set; }
        private string file_resource { get; set; }
        private string search_resource { get; set; }
        private int timeout = 20;
        /// <summary>
        /// Filled by Login (from acsUserId) or by Initialise_LoginTokens. Until then it is null,
        /// and the request bodies carry a JSON null in its place.
        /// </summary>
        private string acsHealthcareId { get; set; }
        private string awsSecretKey { get; set; }
        /// <summary>
        /// These three keys and the healthcare ID go into every search, metadata, list, download
        /// and upload request, either in the JSON body or as query parameters.
        /// </summary>
        private string awsAccessKey { get; set; }
        private string awsSessionToken { get; set; }
        private string session_expiration { get; set; }
        //dynamic service endpoint
        private string Service_endpoint { get; set; }
        private string uploadURL { get; set; }
        private string uploadHeaders { get; set; }
        /// <summary>
        /// Only Amazon_AWS_Login sets this, and it clears it to "" at the start of each attempt.
        /// </summary>
        public string StatusMsg { get; set; }
        public string Last_downloaded_filename { get; set; }
        /// <summary>
        /// A new LogParser is assigned before each use, in Download and uploadcomplete_process.
        /// </summary>
        LogParser lp = null;

        /// <summary>
        /// Runs once for the shared instance, before any login. Requests go to the configured
        /// gateway until Login, Initialise_LoginTokens or List_all_files repoints them.
        /// </summary>
        public JalnoVik()
        {
            SetEndpoint(base_url);
        }

        public void SetEndpoint(string url)
        {
            base_resource = url + "/healthcare";
            file_resource = base_resource + "/files";
            login_resource = base_resource + "/login";
            search_resource = base_resource + "/search";
        }

        /// <summary>
        /// Created eagerly when the type is first used. The constructor is public, so other
        /// instances can exist; they share the static lock but not these credentials.
        /// </summary>
        private static readonly JalnoVik m_instance = new JalnoVik();

        /* Create Instance */
        public static JalnoVik Instance
        {
            get
            {
                return m_instance;
            }
        }

        /* function to check if the internet is reachable or not */
        public bool ping()
        {
            // Sends one ICMP echo to a fixed public host name. Any exception, including a failed
            // name lookup, is caught and reported as false.
            try
            {
                Ping myPing = new Ping();
                PingReply reply = myPing.Send("www.google.com");
                if (reply.Status == IPStatus.Success)
                {
                    return true;
                }
                return false;
            }
            catch (Exception er)
            {
                Console.WriteLine("Exception in ping = "+er);
                return false;
            }
        }

        public bool Is_NetworkConnected()
        {
            // Only says that some non-loopback network interface is up. It does not show that the
            // cloud service can be reached.
            bool result = NetworkInterface.GetIsNetworkAvailable();
            return result;
        }

        //Creating a login metadata JSON
        private string createLogin_metadata(string usrname, string passwrd)
        {
            // Builds the POST body for Login, with the user name and password as plain JSON
            // fields.
            string metaString = null;
            metaString = new JObject(
             new JProperty("username", usrname), new JProperty("password", passwrd)).ToString();
            return metaString;
        }

        //Searching the dynamo DB for fileid and coressponding s3OBject
        private string create_search_metadata(string p_field,string p_operator,string p_valueId)
        {
            // Wraps one condition in an "and" group. For example,
            // ("FileID","==","1234-abcd.json.gz") gives query
            // {"value":[{"column":"FileID","value":"1234-abcd.json.gz","operator":"=="}],"operator":"and"},
            // next to the four credential fields.
            string search_metadataString = null;
            var innerobj = new JArray(new JObject(new JProperty("column", p_field), new JProperty("value", p_valueId), new JProperty("operator", p_operator)));
            var innerobj2 = new JObject(new JProperty("value",innerobj), new JProperty("operator", "and"));
            var metaString = new JObject(new JProperty("awsSecretKey", awsSecretKey), new JProperty("awsAccessKey", awsAccessKey), new JProperty("acsHealthcareId", acsHealthcareId), new JProperty("awsSessionToken", awsSessionToken),new JProperty("query",innerobj2));
            search_metadataString = metaString.ToString();
            // Logs only the query part, so the credentials in the body are not printed.
            Console.WriteLine("ms = " + innerobj2);
            return search_metadataString;
        }

        //Updating metadata on dynamoDB with Age,Weight,Height,Gender,SubjectID and DeviceID
        private string create_update_metadata(string p_fileId,string p_s3Objectkey,UploadMetadata p_ulm)
        {
            string update_metadataString = null;

            // Maps the enum text "MALE" or "FEMALE" to "Male" or "Female". Any other value, or a
            // null p_ulm, leaves Gender empty.
            string gender = "";
            if (p_ulm != null)
            {
                if (p_ulm.e_gender.ToString() == "MALE")
                {
                    gender = "Male";
                }
                else if (p_ulm.e_gender.ToString() == "FEMALE")
                {
                    gender = "Female";
                }
            }
            else
            {
                gender = "";
            }
            // Doubles the backslashes the same way upload_metadata does before encoding its URL,
            // so the stored key matches the path segment the PUT goes to.
            string url_encodeds3object = p_s3Objectkey.Replace(@"\", @"\\");

            JObject metadata = null;
            // With upload metadata the record gets eight fields. With null, as Search_FileID
            // passes, it gets only the file ID and the object key.
            if (p_ulm != null)
            {
                //updating step 2 metadata
                metadata = new JObject(
                           new JProperty("core.FileID", p_fileId),
                           new JProperty("S3ObjectKey", url_encodeds3object),
                           new JProperty("Age", p_ulm.Age),
                           new JProperty("Weight", p_ulm.Weight),
                           new JProperty("Height", p_ulm.Height),
                           new JProperty("Gender", gender),
                           new JProperty("core.SubjectID", p_ulm.Participant_ID),
                           new JProperty("core.DeviceID", p_ulm.Device_ID)
                           );

                //update metadata request
                var update_metadataObj = new JObject(new JProperty("awsSecretKey", awsSecretKey), new JProperty("awsAccessKey", awsAccessKey), new JProperty("acsHealthcareId", acsHealthcareId), new JProperty("awsSessionToken", awsSessionToken), new JProperty("metadata", metadata));
                update_metadataString = update_metadataObj.ToString();
                Console.WriteLine("ms = " + metadata);
            }
            else
            {
                metadata = new JObject(
                new JProperty("core.FileID", p_fileId),
                new JProperty("S3ObjectKey", url_encodeds3object)
                );

                //update metadata request
                var update_metadataObj = new JObject(new JProperty("awsSecretKey", awsSecretKey), new JProperty("awsAccessKey", awsAccessKey), new JProperty("acsHealthcareId", acsHealthcareId), new JProperty("awsSessionToken", awsSessionToken), new JProperty("metadata", metadata));
                update_metadataString = update_metadataObj.ToString();
                Console.WriteLine("ms = " + metadata);
            }

            return update_metadataString;
        }

        //Listing all files
        private string createList_all_files_metadata()
        {
            // Holds only the four credential fields. List_all_files sends it as a query parameter,
            // not as a body.
            string list_all_metadataString = null;
            var list_all_metadataObj = new JObject(
            new JProperty("awsSecretKey", awsSecretKey), new JProperty("awsAccessKey", awsAccessKey), new JProperty("acsHealthcareId", acsHealthcareId), new JProperty("awsSessionToken", awsSessionToken)
            );

            list_all_metadataString = list_all_metadataObj.ToString();
            return list_all_metadataString;
        }

        //Listing device_id,participant_id,filepath
        private string createupload_metadata(string participantId,string deviceid,string filepath,UploadMetadata ulm)
        {
            
            string upload_metadataString = null;
            // Tells the service which Content-Type the later byte upload will use. upload reads
            // the headers it must send back from the "uploadHeaders" in the response.
            var header = new JObject(new JProperty("Content-Type", "application/octet-stream"));

            // upload passes the file ID here, so the participant comes from the text before the
            // first dash. For example, "1234-abcd.json.gz" gives "Participant-1234" when ulm is
            // null. A name with no dash uses the whole string.
            string[] particpantID = participantId.Split('-');
            
            string queried_participant_id = "";
            if(ulm != null)
            {
                queried_participant_id = ulm.Participant_ID;
            }
            else
            {
                queried_participant_id = "Participant-"+particpantID[0];
            }

            var upload_metadataObj = new JObject(
            new JProperty("acsHealthcareId", acsHealthcareId),
            new JProperty("credentials", new JObject(
                                       new JProperty("aws", new JObject(
                                                                     new JProperty("awsAccessKey", awsAccessKey),
                                                                     new JProperty("awsSecretKey", awsSecretKey),
                                                                     new JProperty("awsSessionToken", awsSessionToken)
                                                                     )))),
            new JProperty("deviceId", deviceid),
            new JProperty("participantId", queried_participant_id),
            new JProperty("uploadFilename", filepath),
            new JProperty("uploadHeaders", header)
            );

            upload_metadataString = upload_metadataObj.ToString();
            return upload_metadataString;
        }

        /* Check if the new FileID is uploaded to cloud or not */
        public bool Search_FileID(string fileId)
        {
            // Looks up the bare file name in the cloud index. It returns true only for a reason
            // phrase of "OK", a JSON-array body with at least one record, and a file name that has
            // a dash. An empty array fails on json_content[0] and lands in the catch.
            bool search_status = false;

            lock (_cloudlock)
            {
                var client = new RestClient(search_resource);
                var SearchRequest = new RestRequest(Method.POST);
                SearchRequest.AddParameter("application/json", create_search_metadata("FileID", "==", Path.GetFileName(fileId)), ParameterType.RequestBody);
                SearchRequest.Timeout = 15000;
                // execute the request
                IRestResponse SearchResponse = client.Execute(SearchRequest);
                Console.WriteLine("Test Connection Response = " + SearchResponse);
                // Compares the HTTP reason phrase, not the numeric code, so any phrase other than
                // exactly "OK" counts as a failure.
                string searchstatus = SearchResponse.StatusDescription;

                if (searchstatus == "OK")
                {
                    // The parse sits outside the try. A body that is not a JSON array therefore
                    // throws out of this method, and the lock is released as the exception leaves.
                    JArray json_content = JArray.Parse(SearchResponse.Content);
                    try
                    {
                        JObject joContent = (JObject)json_content[0];
                        string labelVal = (string)joContent["Gender"];
                        string url_s3ObjectKey = (string)joContent["S3ObjectKey"];

                        // For example, "1234-abcd.json.gz" gives "abcd". The value is only logged
                        // here. A name with no dash throws on sha[1] and reports the file as not
                        // uploaded.
                        string[] sha = Path.GetFileName(fileId).Split('-');
                        string sha_256 = sha[1].Replace(".json.gz", "");
                        Console.WriteLine("FileID : " +
                                    labelVal +
                                    " S3_objectKey = " +
                                    url_s3ObjectKey + " SHA-256 = " + sha_256);

                        // Here fileId also serves as the file path that uploadcomplete_process
                        // decompresses, so in this mode it has to be a full local path and not
                        // just a name.
                        if(current_upload_option  == upload_option.WEB && is_WEBTimer_ON)
                        {
                            uploadcomplete_process(Path.GetFileName(fileId), fileId, url_s3ObjectKey, null);
                        }
                        search_status = true;
                        is_lastfile_uploaded = true;
                        is_connection_error = false;
                    }
                    catch
                    {
                        Console.WriteLine("null content in search metadata");
                        is_lastfile_uploaded = false;
                        search_status = false;
                    }

                }
                else if (searchstatus != "OK")
                {
                    string error_message = SearchResponse.ErrorMessage ?? "";
                    // Classifies the failure by matching message text. Only these three phrases
                    // mark a connection error; any other message, or none, clears the flag.
                    if(error_message.Contains("connection was closed") || error_message.Contains("remote name could not be resolved") || error_message.Contains("The operation has timed out"))
                    {
                        is_connection_error = true;
                    }
                    else
                    {
                        is_connection_error = false;
                    }
                    is_lastfile_uploaded = false;
                    search_status = false;
                }

            }

            return search_status;

        }


        /// <summary>
        /// Clears the list first, so it is empty after a failed request. On success it holds the
        /// text before the first dash of every FileID created under the current healthcare ID,
        /// duplicates included. A null FileID throws inside the loop and returns false with a
        /// partly filled list.
        /// </summary>
        public bool Search_createdBy(ref List<string> uploaded_nandfiles)
        {
            bool search_status = false;
            uploaded_nandfiles.Clear();
            lock (_cloudlock)
            {
                var client = new RestClient(search_resource);
                var SearchRequest = new RestRequest(Method.POST);
                SearchRequest.AddParameter("application/json", create_search_metadata("CreatedBy", "==", acsHealthcareId), ParameterType.RequestBody);
                SearchRequest.Timeout = 10000;
                // execute the request
                IRestResponse SearchResponse = client.Execute(SearchRequest);
                string searchstatus = SearchResponse.StatusDescription;

                if (searchstatus == "OK")
                {
                    JArray json_content = JArray.Parse(SearchResponse.Content);
                    try
                    {
                        foreach (JToken jvalue in json_content)
                        {
                            string labelVal = (string)jvalue["FileID"];
                            string url_s3ObjectKey = (string)jvalue["S3ObjectKey"];

                            string[] NandId = labelVal.Split('-');
                            string NandID = NandId[0];
                            uploaded_nandfiles.Add(NandID);
                        }


                        search_status = true;
                    }
                    catch
                    {
                        Console.WriteLine("null content in search metadata");
                        search_status = false;
                    }

                }
                else
                {
                    search_status = false;
                }
            }

            return search_status;

        }

        //Updating metadata fo particular s3objectkey with age,wt,ht,gender etc
        public void upload_metadata(string p_fileid,string p_s3objectkey,UploadMetadata ul_metaitems)
        {
            // Updates the record for one object key with a PUT. The result is only logged: a
            // failure sets no flag and throws nothing.
            lock (_cloudlock)
            {
                // The key gets its backslashes doubled and is then URL-encoded so it fits in one
                // path segment. For example "a\b" becomes "a%5C%5Cb". WebUtility, because under Mono
                // System.Web.HttpUtility swaps in the web configuration and the appSettings are lost.
                string url_encodeds3object = p_s3objectkey.Replace(@"\", @"\\");
                string fixed_url_encodes3object = System.Net.WebUtility.UrlEncode(url_encodeds3object);
                Console.WriteLine("S3DownloadURL = " + url_encodeds3object);

                // The object key becomes one encoded path segment, giving for example
                // ".../healthcare/files/a%5C%5Cb/metadata".
                var update_metadata_url = file_resource + "/" + fixed_url_encodes3object + "/metadata";
                var client = new RestClient(update_metadata_url);
                var update_metadataRequest = new RestRequest(Method.PUT);
                update_metadataRequest.AddHeader("content-type", "application/json");
                update_metadataRequest.AddParameter("application/json", create_update_metadata(p_fileid,p_s3objectkey,ul_metaitems), ParameterType.RequestBody);
                update_metadataRequest.Timeout = 60000;
                // execute the request
                IRestResponse update_metadataResponse = client.Execute(update_metadataRequest);
                string status = update_metadataResponse.StatusDescription;

                if (status == "OK")
                {
                    Console.WriteLine("uploaded metadata");
                }
            }

        }


        /* Download the uploaded file and check its integrity against the SHA-256 key */
        public void Download(string fid, string shakey, string s3Objectkey)
        {

            // Needs two requests: the first asks the files resource for a download link, the
            // second fetches the gzip bytes. The file is then decompressed next to itself and its
            // hash compared with shakey. Only is_integrity_matched carries the outcome.
            lock (_cloudlock)
            {
                is_integrity_matched = false;
                string url_encodeds3object = s3Objectkey.Replace(@"\", @"\\");
                string fixed_url_encodes3object = System.Net.WebUtility.UrlEncode(url_encodeds3object);
                var DOWNLOAD_RESOURCE = file_resource + "/" + fixed_url_encodes3object;
                var client = new RestClient(DOWNLOAD_RESOURCE);
                var DownloadRequest = new RestRequest(Method.GET);

                Console.WriteLine("returnValue = " + fixed_url_encodes3object);
                // On a GET, RestSharp sends these parameters as query string values.
                DownloadRequest.AddParameter("awsAccessKey", awsAccessKey);
                DownloadRequest.AddParameter("awsSessionToken", awsSessionToken);
                DownloadRequest.AddParameter("acsHealthcareId", acsHealthcareId);
                DownloadRequest.AddParameter("awsSecretKey", awsSecretKey);

                DownloadRequest.Timeout = 60000;
                // execute the request
                IRestResponse DownloadResponse = client.Execute(DownloadRequest);
                Console.WriteLine("Download Response  = " + DownloadResponse.ToString());
                string downloadres = DownloadResponse.StatusDescription;

                if (downloadres == "OK")
                {
                    // fid can contain folders, so its directory is created first. fid is expected
                    // to end in ".gz", because the hash is read from the same path with ".gz"
                    // removed.
                    string temp_fullpath = Path.GetTempPath() + "VSM_LOGS\\IntegrityCheck\\" + fid;
                    string directory_path = Path.GetDirectoryName(temp_fullpath);
                    Directory.CreateDirectory(directory_path);

                    JObject json_contentdata = JObject.Parse(DownloadResponse.Content);
                    // The second request goes to the returned downloadUrl and carries none of the
                    // credential parameters.
                    string downloadURL_link = (string)json_contentdata["downloadUrl"];
                    RestClient client_download = new RestClient(downloadURL_link);
                    var DownloadFileRequest = new RestRequest(Method.GET);

                    var generatedbytedata = client_download.DownloadData(DownloadFileRequest);
                    File.WriteAllBytes(temp_fullpath, generatedbytedata);

                    //For checking the integrity,decompress the file and get the newly created file to genearte SHA 256 and match with Shakey
                    FileInfo fileToDecompress_integrity = new FileInfo(temp_fullpath);

                    // Decompress writes into the same folder with the last extension dropped. For
                    // example, "1234-abcd.json.gz" gives "1234-abcd.json", which is the path
                    // hashed below.
                    bool is_decompressed = Decompress(fileToDecompress_integrity, directory_path);

                    // If decompression fails, is_integrity_matched stays false and the temp
                    // files are left in place.
                    if (is_decompressed)
                    {
                        lp = new LogParser();

                        string temp_shakeykey = lp.GenerateHashValue(temp_fullpath.Replace(".gz", ""));
                        // Plain case-sensitive string equality, so shakey has to match the exact
                        // text that GenerateHashValue returns.
                        if (temp_shakeykey == shakey)
                        {
                            Console.WriteLine("SHA-256 matched with downloaded file");
                            is_integrity_matched = true;
                        }
                        else
                        {
                            Console.WriteLine("SHA-256 Not matched");
                            is_integrity_matched = false;
                        }

                        // The .gz copy and the decompressed copy are removed here, after the hash
                        // check. A failed delete is only logged.
                        try
                        {
                            fileToDecompress_integrity.Delete();
                            FileInfo temp_fileToDecompress_integrity = new FileInfo(temp_fullpath.Replace(".gz", ""));
                            temp_fileToDecompress_integrity.Delete();
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Error on delete file = " + ex.Message);
                        }
                    }

                }
                else
                {
                    is_integrity_matched = false;
                }

            }
        }

        //List all files
        public void List_all_files()
        {
            // Repoints all resources to CLOUD_FILES_URL, and that stays in effect for every later
            // call until another SetEndpoint. The response itself is only logged.
            lock (_cloudlock)
            {
                //List all files
                Service_endpoint = System.Configuration.ConfigurationManager.AppSettings["CLOUD_FILES_URL"] ?? "https://gateway-files.example/v1";
                SetEndpoint(Service_endpoint);

                var LISTALL_RESOURCE = file_resource;
                var client = new RestClient(LISTALL_RESOURCE);
                var ListRequest = new RestRequest(Method.GET);

                ListRequest.AddHeader("cache-control", "no-cache");
                // Adds the credential JSON as a query value named "application/json", alongside
                // the same four credentials as separate query values.
                ListRequest.AddParameter("application/json", createList_all_files_metadata(), ParameterType.QueryString);
                ListRequest.AddParameter("awsAccessKey", awsAccessKey);
                ListRequest.AddParameter("awsSessionToken", awsSessionToken);
                ListRequest.AddParameter("acsHealthcareId", acsHealthcareId);
                ListRequest.AddParameter("awsSecretKey", awsSecretKey);
                ListRequest.Timeout = 60000;

                IRestResponse ListResponse = client.Execute(ListRequest);
                Console.WriteLine("Test Connection Response = " + ListResponse);
            }
        }

        //uploading file from precondition with metadata
        public void upload(string p_fileid, string device_id, string filePath, UploadMetadata meta_items)
        {
            // Two requests. The metadata PUT returns an upload URL, the response headers and the
            // S3 object key; then the raw file bytes are PUT to that URL. Every failure, including
            // exceptions, ends with is_currentfile_uploaded false.
            lock (_cloudlock)
            {
                try
                {
                    var metadata_client = new RestClient(file_resource);
                    var uploadRequest = new RestRequest(Method.PUT);
                    uploadRequest.AddHeader("Content-Type", "application/json");
                    // Only the file name goes into the metadata. The full path is read later for
                    // the bytes.
                    uploadRequest.AddParameter("application/json", createupload_metadata(p_fileid, device_id, Path.GetFileName(filePath), meta_items), ParameterType.RequestBody);
                    uploadRequest.Timeout = 60000;

                    // execute the request
                    IRestResponse uploadResponse = metadata_client.Execute(uploadRequest);
                    Console.WriteLine("Test Connection Response = " + uploadResponse);
                    string uploadStatus = uploadResponse.StatusDescription;

                    if (uploadStatus == "OK")
                    {
                        var uploadResponse_newobj = JObject.Parse(uploadResponse.Content);
                    

                        // If "uploadUrl", "sdk", "aws" or any header key is missing from the
                        // response, the cast or ToString throws, and the catch below treats that
                        // as a failed upload.
                        string uploadUrl = ((string)uploadResponse_newobj["uploadUrl"]).ToString();
                        var upload_client = new RestClient(uploadUrl);
                        var uploadFileRequest = new RestRequest(Method.PUT);

                        var uploadHeaders = uploadResponse_newobj["uploadHeaders"];
                        var sdk = uploadResponse_newobj["sdk"];
                        var res_aws = sdk["aws"];

                        string s3objectkey = ((string)res_aws["s3ObjectKey"]).ToString();

                        // The three headers are copied from the service's response, so the byte
                        // PUT carries exactly the values the service returned.
                        uploadFileRequest.AddHeader("Content-Type", ((string)uploadHeaders["Content-Type"]).ToString());
                        uploadFileRequest.AddHeader("x-amz-server-side-encryption-aws-kms-key-id", ((string)uploadHeaders["x-amz-server-side-encryption-aws-kms-key-id"]).ToString());
                        uploadFileRequest.AddHeader("x-amz-server-side-encryption", ((string)uploadHeaders["x-amz-server-side-encryption"]).ToString());
                        using (var fileStream = File.Open(filePath, FileMode.Open))
                        {
                            using (var reader = new BinaryReader(fileStream))
                            {
                                // Reads the whole file into memory. The (int) cast on the length
                                // limits this to files under 2 GB.
                                uploadFileRequest.AddParameter("application/octet-stream", reader.ReadBytes((int)fileStream.Length), ParameterType.RequestBody);
                            }
                        }

                        IRestResponse upload_response = upload_client.Execute(uploadFileRequest);
                        Console.WriteLine("upload_response Response = " + upload_response);
                        string upload_status = upload_response.StatusDescription;

                        if (upload_status == "OK")
                        {
                            is_currentfile_uploaded = true;

                            // Runs while the lock is still held, so no other cloud call can start
                            // before the metadata, DB record and summary are written.
                            uploadcomplete_process(p_fileid, filePath, s3objectkey, meta_items);
                        }
                        else
                        {
                            is_currentfile_uploaded = false;
                        }
                    }
                    else
                    {
                        is_currentfile_uploaded = false;
                    }
                }
                catch(Exception ex)
                {
                    Console.WriteLine("Exception in UploadFile = "+ex);
                    is_currentfile_uploaded = false;
                }
                
            }
        }
        /* uploading successful and logfileid is complete*/
        //Save metadata in local machine 
        //Save log file completed successfully
        public void uploadcomplete_process(string p_fileid,string filePath,string s3key,UploadMetadata meta_item)
        {
            // Steps run in order: cloud metadata, local DB record, log status, decompression, JSON
            // summary. An exception stops the remaining steps and is only logged, so earlier steps
            // stay done.
            try
            {
                upload_metadata(p_fileid, s3key,meta_item);
                //Save metadata in local machine db
                lp = new LogParser();
                // For example, "1234-abcd.json.gz" gives ["1234","abcd"] and a hash of "abcd". A
                // name with no dash throws here, after the metadata has already been sent.
                string[] newnandid = Path.GetFileName(filePath).Replace(".json.gz", "").Split('-');

                string sha_256 = newnandid[1];

                // Stores the bare file name, not the full path, as the key of the record.
                savetoDB(Path.GetFileName(filePath), s3key, sha_256);
                lp.save_logfile_status(p_fileid, true, true);

                FileInfo fileToDecompress = new FileInfo(filePath);

                // The return value is ignored. Compute_Json gets "log\Json\1234-abcd.json", the
                // same name Decompress produces, because GetFileNameWithoutExtension drops only
                // ".gz".
                Decompress(fileToDecompress, gz_filepath);

                m_csvinst = new csv_writerClass();
                string filename = Path.GetFileNameWithoutExtension(filePath);


                m_csvinst.Compute_Json(gz_filepath + "\\" + filename);
            }
            catch(Exception ex)
            {
                Console.WriteLine("EXception in upload complete process = "+ex);
            }
            
               
            
        }
        
        //Decompress file
        private bool Decompress(FileInfo fileToDecompress,string gz_path)
        {
            // Writes to gz_path plus the name without its last extension, replacing any existing
            // file there. It returns true only after the whole stream is copied; if an error
            // occurs, the catch returns false and any partly written output stays.
            bool is_success = false;
            try
            {
                using (FileStream originalFileStream = fileToDecompress.OpenRead())
                {
                    string currentFileName = fileToDecompress.FullName;
                    string temp_new_file_name = Path.GetFileNameWithoutExtension(currentFileName);
                    string newFileName = gz_path + "\\"+ temp_new_file_name;
                    string directory_path = Path.GetDirectoryName(newFileName);
                    Directory.CreateDirectory(directory_path);

                    using (FileStream decompressedFileStream = File.Create(newFileName))
                    {
                        using (GZipStream decompressionStream = new GZipStream(originalFileStream, CompressionMode.Decompress))
                        {
                            decompressionStream.CopyTo(decompressedFileStream);
                            Console.WriteLine("Decompressed: {0}", fileToDecompress.Name);
                            is_success = true;

                        }
                    }
                }

            }
            catch(Exception ex)
            {
                Console.WriteLine("Exception in Decompress = " + ex);
                is_success = false;
            }
            
            return is_success;
        }


        /// <summary>
        /// Opens "LiteDB.db", a path relative to the current working directory. Any exception,
        /// including one from the database, is logged and not rethrown.
        /// </summary>
        public void savetoDB(string fileID,string s3_objectkey,string sha256)
        {
            try
            {
                using (var db = new LiteDatabase("LiteDB.db"))
                {
                    // Get upload collection
                    var col = db.GetCollection<UploadFileinfo>("cloudupload");

                    // Create the new upload file info
                    var u_fileinfo = new UploadFileinfo
                    {
                        FileId = fileID,
                        S3_objectkey = s3_objectkey,
                        time_of_upload = DateTime.Now
                    };

                    //set upload option as VSM or WEB

                    if(current_upload_option == upload_option.VSM)
                    {
                        u_fileinfo.e_upload_option = UploadFileinfo.DB_upload_option.VSM;
                    }
                    else if(current_upload_option == upload_option.WEB)
                    {
                        u_fileinfo.e_upload_option = UploadFileinfo.DB_upload_option.WEB;
                    }
                    else
                    {
                        u_fileinfo.e_upload_option = UploadFileinfo.DB_upload_option.NONE;
                    }

                    u_fileinfo.SHA_256 = sha256;
                    // Create unique index in FileId field
                    col.EnsureIndex(x => x.FileId, true);

                    // Insert new document (Id will be auto-incremented)
                    col.Insert(u_fileinfo);

                    var results = col.Find(x => x.FileId == fileID);
                    foreach (var c in results)
                    {
                        string fileid = c.FileId;
                        string objectkey = c.S3_objectkey;
                        string shasha = c.SHA_256;
                    }
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("Exception = " + ex);
            }
            
        }
        /* AWS login */
        public bool Amazon_AWS_Login(string username, string password)
        {
            // Delegates to the auth singleton and only sets is_loggedin and StatusMsg. This method
            // does not fill the session credentials that the other requests send.
            bool login_succeed = false;
            StatusMsg = "";
            lock (_cloudlock)
            {
                try
                {
                    login_succeed = m_auth.AWS_Login(username, password);
                    if (login_succeed)
                    {
                        login_succeed = true;
                        is_loggedin = true;
                        StatusMsg = "Logged In Successfully";
                    }
                    else
                    {
                        login_succeed = false;
                        is_loggedin = false;
                        StatusMsg = "Login failed.";
                    }

                }catch( Exception er)
                {
                    login_succeed = false;
                    is_loggedin = false;
                    // Only these known messages are shown to the user as they are. Every other
                    // exception text is replaced by a network hint.
                    if (er.Message=="Incorrect username or password." || er.Message== "User does not exist." || er.Message.Contains("Environment"))
                    {
                        StatusMsg = "Login failed. " + er.Message;
                    }
                    else
                    {
                        StatusMsg = "Login failed. Please check your network connection and try again";
                    }
                }
                
            }
            return login_succeed;
        }

        /// <summary>
        /// Expects all six keys. A missing key throws KeyNotFoundException to the caller before any
        /// field or endpoint changes. It runs without taking the lock.
        /// </summary>
        public void Initialise_LoginTokens(Dictionary<string, string> token)
        {
            awsAccessKey = token["awsAccessKey"];
            awsSecretKey = token["awsSecretKey"];
            awsSessionToken = token["awsSessionToken"];
            session_expiration = token["expiration"];
            acsHealthcareId = token["acsHealthcareId"];
            Service_endpoint = token["service"];
            SetEndpoint(Service_endpoint);
            Console.WriteLine(" AWS Token Details:");
            Console.WriteLine("           Service:  " + token["service"]);
            Console.WriteLine("     Healthcare ID:  " + token["acsHealthcareId"]);
            Console.WriteLine("    AWS Access Key:  " + token["awsAccessKey"]);
            // The secret key and session token are masked. The other token values are logged in
            // full.
            Console.WriteLine("    AWS Secret Key:  " + "********");
            Console.WriteLine(" AWS Session Token:  " + "********");
            Console.WriteLine("        Expiration:  " + token["expiration"]);
        }

        /* Login to S3 */
        public bool Login(string username, string password)
        {
            // Posts the credentials to the login resource. A response of "OK" with no errorMessage
            // loads the session keys and repoints the endpoints. An errorMessage that lacks "Login
            // failed" returns false but leaves is_loggedin unchanged, as does an exception.
            bool loggedin = false;
            lock (_cloudlock)
            {
                try
                {
                    var login_client = new RestClient(login_resource);
                    var login_request = new RestRequest(Method.POST);

                    login_request.AddHeader("content-type", "application/json");
                    login_request.AddHeader("cache-control", "no-cache");
                    login_request.AddParameter("application/json", createLogin_metadata(username,password), ParameterType.RequestBody);
                    login_request.Timeout = 30000;

                    IRestResponse login_response = login_client.Execute(login_request);
                    Console.WriteLine("Test Connection Response = " + login_response);
                    string login_status = login_response.StatusDescription;

                    if (login_status == "OK")
                    {
                        JObject login_json_content = JObject.Parse(login_response.Content);
                        string err_msg = (string)login_json_content["errorMessage"];

                        if (err_msg != null)
                        {
                            if (err_msg.Contains("Login failed"))
                            {
                                is_loggedin = false;
                                loggedin = false;
                            }
                        }
                        else
                        {
                            awsAccessKey = (string)login_json_content["awsAccessKey"];
                            awsSecretKey = (string)login_json_content["awsSecretKey"];
                            awsSessionToken = (string)login_json_content["awsSessionToken"];
                            session_expiration = (string)login_json_content["expiration"];
                            // The service returns the user ID under acsUserId, and it is stored as
                            // the healthcare ID used by every later request.
                            acsHealthcareId = (string)login_json_content["acsUserId"];
                            Service_endpoint = "https://" + (string)login_json_content["serviceEndPoint"];
                            SetEndpoint(Service_endpoint);
                            Console.WriteLine("awsAccessKey = " + awsAccessKey + "acsUserId = " + acsHealthcareId);
                            loggedin = true;
                            is_loggedin = true;
                            Console.WriteLine("######## Logged in ########");
                        }
                    }
                    else
                    {
                        is_loggedin = false;
                        loggedin = false;
                        Console.WriteLine("######## Logged out ########");
                    }
                }
                catch (Exception er)
                {
                    loggedin = false;
                    Console.WriteLine("Exception in Testconnection = " + er);
                }
            }
            
            return loggedin;
        }
    }
}
