/*
 * Logs a user into the cloud service with SRP against a fixed Cognito pool and reads the user's
 * roles from the returned ID token. It picks a role whose site matches the configured environment
 * and POSTs it, with the ID token, to a tokens endpoint. AWS_Login blocks until that response is
 * handled, hands the resulting token dictionary to JalnoVik's Initialise_LoginTokens, and returns
 * whether that step finished. GetConsolePassword reads a line from the keyboard while echoing
 * asterisks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JWT;
using JWT.Serializers;
using M2M2toJSON.Cloud;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Configuration;
using System.Net.Http;
using Amazon;
using System.Threading;

namespace auth
{
    public class Auth
    {
        /// <summary>
        /// Body of the token request, serialized to JSON with these property names. There is one
        /// instance per role name found in the ID token.
        /// </summary>
        class Role
        {
            private string _service;
            private string _organization;
            private string _region;
            private string _site;
            private string _role;

            public string service
            { get { return _service; } set { _service = value; } }
            public string organization
            { get { return _organization; } set { _organization = value; } }
            public string region
            { get { return _region; } set { _region = value; } }
            public string site
            { get { return _site; } set { _site = value; } }
            public string role
            { get { return _role; } set { _role = value; } }
        }
        /// <summary>
        /// The shared instance is created at type initialization. The constructor is public, so
        /// other instances can still be made.
        /// </summary>
        private static readonly Auth m_instance = new Auth();
        /// <summary>
        /// Assigned on each AWS_Login call. The token continuation stores the received tokens
        /// through it.
        /// </summary>
        private JalnoVik m_jalnovik = null;
        public static Auth Instance
        {
            get
            {
                return m_instance;
            }
        }
        public Auth()
        {
        }

        public bool AWS_Login(String username, String password)
        {
            // Becomes true only after the continuation has parsed the token response and passed it
            // on. The method returns it after the wait.
            bool status = false;
            m_jalnovik = JalnoVik.Instance;

            //--login
            try
            {
                 
                AWSSRP aWSSRP = new AWSSRP(username , password,
                    "us-east-1_POOLIDPLACEHOLDER",                 // AWS_POOL_ID
                    "CLIENT_ID_PLACEHOLDER",                        // CLIENT_ID
                    null                                        // Optional: If null defaults to RegionEndpoint.USEast1
                );

                var authResponse = aWSSRP.AuthenticateUser();

                // decode user roles from idToken
                var idtokenpayload = new JwtDecoder(new JsonNetSerializer(), (IJwtValidator)null, new JwtBase64UrlEncoder()).Decode(authResponse.AuthenticationResult.IdToken, string.Empty, false);
                // The ID token payload is decoded with verification turned off. Its custom:claims
                // value is itself a JSON string, parsed again. Its roles object maps service →
                // organization → region → site → list of role names, and only the "hcr" service is
                // kept. A missing key at any level throws.
                var rolesjson = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>>>(JObject.Parse(JObject.Parse(idtokenpayload)["custom:claims"].ToString())["roles"].ToString())["hcr"];
                Console.WriteLine("------------------------------");
                Console.WriteLine("Roles:");
                List<Role> roles = new List<Role>();
                // The nesting is flattened into one Role per role name. The printed index is the
                // running count, so it starts at 1.
                foreach (var organization in rolesjson)
                {
                    foreach (var region in organization.Value)
                    {
                        foreach (var site in region.Value)
                        {
                            foreach (var role in site.Value)
                            {
                                roles.Add(new Role
                                {
                                    service = "hcr",
                                    organization = organization.Key,
                                    region = region.Key,
                                    site = site.Key,
                                    role = role
                                });
                                Console.WriteLine($"       [{roles.Count}] {organization.Key}-{region.Key}-{site.Key}-{role}");
                            }
                        }
                    }
                }
                Console.WriteLine("------------------------------");
                Console.Write("Select Role [1]: ");
                Console.WriteLine("------------------------------");
                // selection is a 0-based index into roles. No console input is read despite the
                // prompt above.
                int selection = 0;
                // Without the CLOUD_ENVIRONMENT setting, PROD is used. envString itself is not
                // upper-cased before comparing with the upper-cased site names.
                var envString = ConfigurationManager.AppSettings["CLOUD_ENVIRONMENT"];
                if (envString == null)
                {
                    envString = "PROD";
                }
                // At least one role must match the environment.
                if (roles.Count != 0)
                {
                    // At least one site must match the environment. For an environment other than
                    // PROD or NONPROD, the message prefix stays empty.
                    if (!roles.Any(r => r.site.ToUpper() == envString))
                    {
                        String message = "";
                        if (envString == "PROD")
                        { message = "Production"; }
                        else if (envString == "NONPROD")
                        {
                            message = "Non-Production";
                        }

                        throw new Exception(message + " Environment not available for your cloud credentials.");
                    }
                }
                // handle no roles
                else if (roles.Count == 0)
                {
                    // A token with an empty hcr role set ends the login here.
                    throw new Exception("Cloud Prod/NonProd Environment not available for your credentials.");

                }
                // The last matching role wins. For example, with sites [prod, nonprod, prod] and
                // PROD, selection is 2.
                for (int i = 0; i < roles.Count; i++)
                {
                    if (roles.ElementAt(i).site.ToUpper() == envString)
                    {
                        selection = i;
                    }
                }

                var httpClient = new HttpClient();
                // The raw ID token is sent as the Authorization value, with no scheme prefix.
                httpClient.DefaultRequestHeaders.Add("Authorization", authResponse.AuthenticationResult.IdToken);
                // This comparison is case-sensitive, so only a site of exactly "prod" picks the
                // production URL setting. Every other site uses the non-production one. Each falls
                // back to a built-in URL when its setting is absent.
                var httpRequest = new HttpRequestMessage(HttpMethod.Post,
                    "prod".Equals(roles[selection].site) ?
                    (ConfigurationManager.AppSettings["CLOUD_TOKENS_PROD_URL"] ?? "https://tokens-prod.example/v1/tokens")
                    : (ConfigurationManager.AppSettings["CLOUD_TOKENS_NONPROD_URL"] ?? "https://tokens-nonprod.example/v1/tokens"));
                httpRequest.Content = new StringContent(JsonConvert.SerializeObject(roles[selection]), Encoding.UTF8, "application/json");
              
                // The calling thread waits on this event until the continuation signals that the
                // response has been handled.
                EventWaitHandle tokenReceived = new AutoResetEvent(false);
                // The continuation is an async lambda, so the returned task is not awaited.
                // Completion is signalled only through the event. If the request or parsing fails,
                // the exception stays inside that task, the finally still signals, and status
                // stays false.
                var readContentTask = httpClient.SendAsync(httpRequest).ContinueWith(async response =>
                {
                    try
                    {
                        Dictionary<string, string> tokenResponseDeserialized = JsonConvert.DeserializeObject<Dictionary<string, string>>(await response.Result.Content.ReadAsStringAsync());
                        m_jalnovik.Initialise_LoginTokens(tokenResponseDeserialized);
                        status = true;
                        Console.WriteLine("Setting waitone ------------------------------");
                    }
                    finally
                    {
                        tokenReceived.Set();
                    }
                });
                Console.WriteLine("Wait for response before exiting ------------------------------");
                // This blocks with no timeout. It returns after the finally block runs, by which
                // time status has been written.
                tokenReceived.WaitOne();
                Console.WriteLine("WaitOne ------------------------------");
            }

            catch (Exception ex)
            {
                throw ex;
            }

            return status;

        }
            /// <summary>
            /// Read password from console screen
            /// </summary>
            private static string GetConsolePassword()
        {
            StringBuilder finalPassword = new StringBuilder();
            while (true)
            {
                ConsoleKeyInfo tempKeyInfo = Console.ReadKey(true);
                if (tempKeyInfo.Key == ConsoleKey.Enter)
                {
                    Console.WriteLine();
                    break;
                }
                if (tempKeyInfo.Key == ConsoleKey.Backspace)
                {
                    if (finalPassword.Length > 0)
                    {
                        // Backspace moves the cursor back, overwrites the asterisk with a null
                        // character and steps back again. It also drops the last stored character.
                        // With an empty buffer it does nothing.
                        Console.Write("\b\0\b");
                        finalPassword.Length--;
                    }
                    continue;
                }
                // Any other key, including ones without a printable character, appends its KeyChar
                // and echoes an asterisk.
                Console.Write('*');
                finalPassword.Append(tempKeyInfo.KeyChar);
            }
            return finalPassword.ToString();
        }
    }
}
