// Stand-in for AWSSDK.CognitoIdentityProvider: the client, requests, responses and errors the sign-in code uses, over plain HTTP JSON.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Net.Http;
using System.Text;
using Amazon.CognitoIdentityProvider.Model;
using Amazon.Runtime;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Amazon.CognitoIdentityProvider
{
    public class AuthFlowType : ConstantClass
    {
        public static readonly AuthFlowType USER_SRP_AUTH = new AuthFlowType("USER_SRP_AUTH");

        public AuthFlowType(string value) : base(value) { }
    }

    public class ChallengeNameType : ConstantClass
    {
        public static readonly ChallengeNameType PASSWORD_VERIFIER = new ChallengeNameType("PASSWORD_VERIFIER");

        public ChallengeNameType(string value) : base(value) { }
    }

    public class AmazonCognitoIdentityProviderException : AmazonServiceException
    {
        public AmazonCognitoIdentityProviderException(string message, string errorCode, HttpStatusCode statusCode)
            : base(message, null, ErrorType.Sender, errorCode, null, statusCode) { }
    }

    public class NotAuthorizedException : AmazonCognitoIdentityProviderException
    {
        public NotAuthorizedException(string message) : base(message, "NotAuthorizedException", HttpStatusCode.BadRequest) { }
    }

    public class UserNotFoundException : AmazonCognitoIdentityProviderException
    {
        public UserNotFoundException(string message) : base(message, "UserNotFoundException", HttpStatusCode.BadRequest) { }
    }

    /// <summary>
    /// Sends each call as a JSON POST with the X-Amz-Target header to the service URL: the COGNITO_URL appSetting,
    /// else the region's public endpoint.
    /// </summary>
    public class AmazonCognitoIdentityProviderClient : IDisposable
    {
        private readonly HttpClient http = new HttpClient();
        private readonly string serviceUrl;

        public AmazonCognitoIdentityProviderClient(AWSCredentials credentials, RegionEndpoint region)
        {
            // The credentials argument is never used and no request is signed, whereas the SDK
            // client signs its calls with those credentials.
            serviceUrl = ConfigurationManager.AppSettings["COGNITO_URL"] ?? ("https://cognito-idp." + region.SystemName + ".amazonaws.com/");
        }

        public InitiateAuthResponse InitiateAuth(InitiateAuthRequest request)
        {
            JObject body = new JObject(
                new JProperty("AuthFlow", request.AuthFlow.Value),
                new JProperty("ClientId", request.ClientId),
                new JProperty("AuthParameters", JObject.FromObject(request.AuthParameters)));
            JObject result = Call("InitiateAuth", body);
            return new InitiateAuthResponse
            {
                ChallengeName = new ChallengeNameType((string)result["ChallengeName"]),
                ChallengeParameters = result["ChallengeParameters"].ToObject<Dictionary<string, string>>(),
                Session = (string)result["Session"]
            };
        }

        public RespondToAuthChallengeResponse RespondToAuthChallenge(RespondToAuthChallengeRequest request)
        {
            JObject body = new JObject(
                new JProperty("ChallengeName", request.ChallengeName.Value),
                new JProperty("ClientId", request.ClientId),
                new JProperty("ChallengeResponses", JObject.FromObject(request.ChallengeResponses)));
            JObject result = Call("RespondToAuthChallenge", body);
            JToken auth = result["AuthenticationResult"];
            return new RespondToAuthChallengeResponse
            {
                AuthenticationResult = auth == null ? null : new AuthenticationResultType
                {
                    IdToken = (string)auth["IdToken"],
                    AccessToken = (string)auth["AccessToken"],
                    RefreshToken = (string)auth["RefreshToken"],
                    TokenType = (string)auth["TokenType"],
                    ExpiresIn = (int?)auth["ExpiresIn"] ?? 0
                }
            };
        }

        private JObject Call(string operation, JObject body)
        {
            var message = new HttpRequestMessage(HttpMethod.Post, serviceUrl);
            message.Headers.Add("X-Amz-Target", "AWSCognitoIdentityProviderService." + operation);
            message.Content = new StringContent(body.ToString(Formatting.None), Encoding.UTF8, "application/x-amz-json-1.1");
            // Each call is sent once, with no retry on throttling or server errors, unlike the SDK
            // client, which retries those.
            HttpResponseMessage response = http.SendAsync(message).GetAwaiter().GetResult();
            string text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            if (!response.IsSuccessStatusCode)
            {
                // An error reply whose body is not JSON makes JObject.Parse throw a Json.NET
                // exception rather than a service exception as in the SDK.
                JObject error = JObject.Parse(text);
                string type = (string)error["__type"] ?? "";
                string errorMessage = (string)error["message"] ?? (string)error["Message"] ?? response.ReasonPhrase;
                // Only these two error types get their own exception classes; every other service
                // error arrives as the base AmazonCognitoIdentityProviderException, while the SDK
                // throws a dedicated class for each modelled error.
                if (type.EndsWith("NotAuthorizedException"))
                    throw new NotAuthorizedException(errorMessage);
                if (type.EndsWith("UserNotFoundException"))
                    throw new UserNotFoundException(errorMessage);
                throw new AmazonCognitoIdentityProviderException(errorMessage, type, response.StatusCode);
            }
            return JObject.Parse(text);
        }

        public void Dispose()
        {
            http.Dispose();
        }
    }
}

namespace Amazon.CognitoIdentityProvider.Model
{
    public class InitiateAuthRequest
    {
        public string ClientId { get; set; }
        public AuthFlowType AuthFlow { get; set; }
        public Dictionary<string, string> AuthParameters { get; set; }
    }

    public class InitiateAuthResponse
    {
        public ChallengeNameType ChallengeName { get; set; }
        public Dictionary<string, string> ChallengeParameters { get; set; }
        public string Session { get; set; }
    }

    public class RespondToAuthChallengeRequest
    {
        public ChallengeNameType ChallengeName { get; set; }
        public string ClientId { get; set; }
        public Dictionary<string, string> ChallengeResponses { get; set; }
    }

    public class RespondToAuthChallengeResponse
    {
        public AuthenticationResultType AuthenticationResult { get; set; }
    }

    public class AuthenticationResultType
    {
        public string IdToken { get; set; }
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        public string TokenType { get; set; }
        public int ExpiresIn { get; set; }
    }
}
