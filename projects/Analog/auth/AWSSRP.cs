/*
 * Performs the AWS Cognito USER_SRP_AUTH login for one username and password and returns the
 * challenge response that carries the tokens. AuthenticateUser makes two service calls:
 * InitiateAuth with the client's public value A, then RespondToAuthChallenge with an HMAC
 * signature. AuthenticationHelper builds that signature. Its static constructor fixes N, g and k,
 * and CreateAaTuple makes the ephemeral pair. getPasswordAuthenticationKey derives a shared key
 * from the server's B and salt, and authenticateUser signs the pool name, username, secret block
 * and timestamp with that key. Hkdf turns the SRP shared value into the 16-byte signing key.
 */
using Amazon;
using Amazon.CognitoIdentityProvider;
using Amazon.CognitoIdentityProvider.Model;
using Amazon.Runtime;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace auth
{
    public class AWSSRP
    {
        private string username;
        private string password;
        private RegionEndpoint AWS_REGION;
        private string POOL_NAME;
        private string AWS_CLIENT_ID;

        public AWSSRP(string username, string password,
            string poolId,
            string clientId,
            RegionEndpoint region = null
            )
        {
            this.username = username;
            this.password = password;
            // Only the text after the last underscore is kept, and it is hashed into x and signed
            // in the claim. For example, "abc_XYZ" gives "XYZ". With no underscore, LastIndexOf
            // returns -1, so the whole string is kept.
            this.POOL_NAME = poolId.Substring(poolId.LastIndexOf('_') + 1);
            this.AWS_CLIENT_ID = clientId;
            // A null region falls back to US East 1.
            this.AWS_REGION = region != null ? region : RegionEndpoint.USEast1;
        }

        public RespondToAuthChallengeResponse AuthenticateUser()
        {
            try
            {
                // With anonymous credentials the SDK sends both SRP calls unsigned. The client is
                // disposed when the using block ends.
                AnonymousAWSCredentials awsCredentials = new AnonymousAWSCredentials();
                using (var cognitoClient = new AmazonCognitoIdentityProviderClient(awsCredentials, this.AWS_REGION))
                {
                    // Item1 is the public value A, sent to the service as hex. Item2 is the
                    // private exponent a, kept for the key derivation after B arrives.
                    Tuple<BigInteger, BigInteger> tuple = AuthenticationHelper.CreateAaTuple();
                    var initiateAuthRequest = new InitiateAuthRequest();
                    initiateAuthRequest.ClientId = this.AWS_CLIENT_ID;
                    initiateAuthRequest.AuthFlow = AuthFlowType.USER_SRP_AUTH;
                    initiateAuthRequest.AuthParameters = new Dictionary<string, string>() {
                        { "USERNAME", this.username },
                        { "SRP_A", tuple.Item1.ToString(16) }
                    };

                    // 1. get response from initiateAuth
                    // contains parameters to respond to challenge
                    var initiateAuthResponse = cognitoClient.InitiateAuth(initiateAuthRequest);

                    // The current time is converted to UTC. It is formatted as abbreviated day and
                    // month, unpadded day, 24-hour time, the literal UTC and the year. en-US keeps
                    // the names English on any machine locale. The same string is both signed and
                    // sent as TIMESTAMP, so the two must not diverge.
                    var dateNow = TimeZoneInfo.ConvertTimeToUtc(DateTime.Now);
                    CultureInfo cultureInfo = new CultureInfo("en-US");
                    string formattedTimestamp = dateNow.ToString("ddd MMM d HH:mm:ss \"UTC\" yyyy", cultureInfo);
                    // 2. use these parameters to generate PASSWORD_CLAIM_SIGNATURE
                    byte[] claimBuffer = AuthenticationHelper.authenticateUser(initiateAuthResponse.ChallengeParameters["USERNAME"], this.password,
                        this.POOL_NAME, tuple,
                        initiateAuthResponse.ChallengeParameters["SALT"],
                        initiateAuthResponse.ChallengeParameters["SRP_B"],
                        initiateAuthResponse.ChallengeParameters["SECRET_BLOCK"], formattedTimestamp);
                    // The helper signs with the USERNAME from the challenge parameters, not the
                    // name passed in. claimBuffer is null if key derivation or signing failed
                    // inside the helper, and Convert.ToBase64String rejects a null array by
                    // throwing.
                    string claimResult = Convert.ToBase64String(claimBuffer);
                    // 3. situate challenge response from initiateAuth with signature and timestamp
                    var respondToAuthChallengeRequest = new RespondToAuthChallengeRequest();
                    // The challenge name is copied back unchanged. The secret block goes back as
                    // the original string, because only its decoded bytes were signed, and the
                    // timestamp goes back as the exact string that was signed.
                    respondToAuthChallengeRequest.ChallengeName = initiateAuthResponse.ChallengeName;
                    respondToAuthChallengeRequest.ClientId = this.AWS_CLIENT_ID;
                    respondToAuthChallengeRequest.ChallengeResponses = new Dictionary<string, string>() {
                        { "PASSWORD_CLAIM_SECRET_BLOCK", initiateAuthResponse.ChallengeParameters["SECRET_BLOCK"] },
                        { "PASSWORD_CLAIM_SIGNATURE", claimResult },
                        { "USERNAME", this.username },
                        { "TIMESTAMP", formattedTimestamp }
                    };

                    // 4. respond to challenge: returns tokens
                    var respondToAuthChallengeResponse = cognitoClient.RespondToAuthChallenge(respondToAuthChallengeRequest);
                    // The caller reads the tokens from AuthenticationResult on this response.
                    return respondToAuthChallengeResponse;
                }
            }
            catch (Exception e)
            {
                // Failures from either service call, or from the signature step, reach the caller
                // as exceptions.
                throw e;
            }
        }

        /// <summary>
        /// All state is static and set once by the static constructor before the first member is
        /// used. Every login shares it.
        /// </summary>
        class AuthenticationHelper
        {
            static String HEX_N;
            public static BigInteger N;
            static BigInteger g;
            public static BigInteger k;
            public static int EPHEMERAL_KEY_LENGTH;
            public static int DERIVED_KEY_SIZE;
            public static string DERIVED_KEY_INFO;
            public static SecureRandom SECURE_RANDOM;
            /// <summary>
            /// One SHA-256 instance is shared by the static constructor and every
            /// getPasswordAuthenticationKey call.
            /// </summary>
            static HashAlgorithm THREAD_MESSAGE_DIGEST;

            static AuthenticationHelper()
            {
                HEX_N = "FFFFFFFFFFFFFFFFC90FDAA22168C234C4C6628B80DC1CD129024E088A67CC74020BBEA63B139B22514A08798E3404DDEF9519B3CD3A431B302B0A6DF25F14374FE1356D6D51C245E485B576625E7EC6F44C42E9A637ED6B0BFF5CB6F406B7EDEE386BFB5A899FA5AE9F24117C4B1FE649286651ECE45B3DC2007CB8A163BF0598DA48361C55D39A69163FA8FD24CF5F83655D23DCA3AD961C62F356208552BB9ED529077096966D670C354E4ABC9804F1746C08CA18217C32905E462E36CE3BE39E772C180E86039B2783A2EC07A28FB5C55DF06F4C52C9DE2BCBF6955817183995497CEA956AE515D2261898FA051015728E5A8AAAC42DAD33170D04507A33A85521ABDF1CBA64ECFB850458DBEF0A8AEA71575D060C7DB3970F85A6E1E4C7ABF5AE8CDB0933D71E8C94E04A25619DCEE3D2261AD2EE6BF12FFA06D98A0864D87602733EC86A64521F2B18177B200CBBE117577A615D6C770988C0BAD946E208E24FA074E5AB3143DB5BFCE0FD108E4B82D120A93AD2CAFFFFFFFFFFFFFFFF";
                N = new BigInteger(HEX_N, 16);
                g = BigInteger.ValueOf(2);
                // a is drawn with EPHEMERAL_KEY_LENGTH random bits. DERIVED_KEY_SIZE is the byte
                // length of the HKDF output used as the HMAC key.
                EPHEMERAL_KEY_LENGTH = 1024;
                DERIVED_KEY_SIZE = 16;
                DERIVED_KEY_INFO = "Caldera Derived Key";
                THREAD_MESSAGE_DIGEST = HashAlgorithm.Create("SHA-256");
                SECURE_RANDOM = SecureRandom.GetInstance("SHA1PRNG");
                HashAlgorithm hashAlgo = THREAD_MESSAGE_DIGEST;
                // k is SHA-256 over N's bytes followed by g's bytes. ToByteArray gives the signed
                // big-endian form, which adds a leading zero byte when the top bit is set. Those
                // exact bytes are hashed, so changing the conversion changes k.
                var nArr = N.ToByteArray();
                var gArr = g.ToByteArray();
                var joined = new byte[nArr.Length + gArr.Length];

                Buffer.BlockCopy(nArr, 0, joined, 0, nArr.Length);
                Buffer.BlockCopy(gArr, 0, joined, nArr.Length, gArr.Length);
                var hashValueArr = hashAlgo.ComputeHash(joined);
                // The sign argument 1 reads the hash as a positive magnitude, so k is never
                // negative.
                k = new BigInteger(1, hashValueArr);
                Console.WriteLine();
            }

            public static Tuple<BigInteger, BigInteger> CreateAaTuple()
            {
                BigInteger a, A;
                do
                {
                    // A random 1024-bit value is reduced mod N to give a, and A = g^a mod N. The
                    // loop repeats only if A is 0 mod N, which the protocol forbids.
                    a = new BigInteger(EPHEMERAL_KEY_LENGTH, SECURE_RANDOM).Mod(N);
                    A = g.ModPow(a, N);
                } while (A.Mod(N).Equals(BigInteger.Zero));
                Tuple<BigInteger, BigInteger> tuple = new Tuple<BigInteger, BigInteger>(A, a);
                return tuple;
            }

            public static byte[] authenticateUser(string username, string password, string poolName, Tuple<BigInteger, BigInteger> TupleAa,
                string saltString, string srp_b, string secretBlock, string formattedTimestamp)
            {
                // Malformed base64 or hex throws here, outside the try blocks, and so reaches the
                // caller.
                byte[] secretBlockBytes = Convert.FromBase64String(secretBlock);
                BigInteger B = new BigInteger(srp_b, 16);
                // A server value with B ≡ 0 mod N is rejected before any key work.
                if (B.Mod(N).Equals(BigInteger.Zero))
                {
                    throw new Exception("B cannot be zero");
                }

                BigInteger salt = new BigInteger(saltString, 16);
                try
                {
                    // The inner catch wraps signing errors. The outer catch receives those and any
                    // error from key derivation, prints "Exception", and the method returns null.
                    byte[] usernamePasswordHash = getPasswordAuthenticationKey(username, password, poolName, TupleAa, B, salt);
                    try
                    {
                        byte[] result;
                        HMAC hmac = HMAC.Create("HMACSHA256");
                        hmac.Key = usernamePasswordHash;
                        var poolNameBytes = Encoding.UTF8.GetBytes(poolName);
                        var usernameBytes = Encoding.UTF8.GetBytes(username);
                        var timestampBytes = Encoding.UTF8.GetBytes(formattedTimestamp);

                        // The message is pool name, username, decoded secret block and timestamp,
                        // joined with no separators. For example, with lengths 9, 5, n and 28 the
                        // pieces start at offsets 0, 9, 14 and 14+n.
                        var msg = new byte[poolNameBytes.Length + usernameBytes.Length + secretBlockBytes.Length + timestampBytes.Length];
                        Buffer.BlockCopy(poolNameBytes, 0, msg, 0, poolNameBytes.Length);
                        Buffer.BlockCopy(usernameBytes, 0, msg, poolNameBytes.Length, usernameBytes.Length);
                        Buffer.BlockCopy(secretBlockBytes, 0, msg, poolNameBytes.Length + usernameBytes.Length, secretBlockBytes.Length);
                        Buffer.BlockCopy(timestampBytes, 0, msg, poolNameBytes.Length + usernameBytes.Length + secretBlockBytes.Length, timestampBytes.Length);

                        result = hmac.ComputeHash(msg);
                        return result;
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Exception in authentication", ex);
                    }
                }
                catch (Exception)
                {
                    Console.WriteLine("Exception");
                }
                return null;
            }

            public static byte[] getPasswordAuthenticationKey(string userId, string userPassword, string poolName, Tuple<BigInteger, BigInteger> Aa,
                BigInteger B, BigInteger salt)
            {

                HashAlgorithm hashAlgo = THREAD_MESSAGE_DIGEST;

                // u = SHA-256(A bytes ‖ B bytes), read as unsigned. Both arrays are in signed
                // big-endian form. A zero u is rejected because it would drop x from the exponent.
                var aArr = Aa.Item1.ToByteArray();
                var bArr = B.ToByteArray();
                var u1 = new byte[aArr.Length + bArr.Length];

                Buffer.BlockCopy(aArr, 0, u1, 0, aArr.Length);
                Buffer.BlockCopy(bArr, 0, u1, aArr.Length, bArr.Length);

                var u1value = hashAlgo.ComputeHash(u1);
                var u = new BigInteger(1, u1value);
                if (u.Equals(BigInteger.Zero))
                {
                    throw new Exception("Hash of A and B cannot be zero");
                }
                var poolNameBytes = Encoding.UTF8.GetBytes(poolName);
                var userIdBytes = Encoding.UTF8.GetBytes(userId);
                var colonBytes = Encoding.UTF8.GetBytes(":");
                var userPasswordBytes = Encoding.UTF8.GetBytes(userPassword);

                // The inner hash covers pool name + userId + ":" + password. The colon is one
                // UTF-8 byte, hence the fixed length 1 and offset +1.
                var u2 = new byte[poolNameBytes.Length + userIdBytes.Length + colonBytes.Length + userPasswordBytes.Length];
                Buffer.BlockCopy(poolNameBytes, 0, u2, 0, poolNameBytes.Length);
                Buffer.BlockCopy(userIdBytes, 0, u2, poolNameBytes.Length, userIdBytes.Length);
                Buffer.BlockCopy(colonBytes, 0, u2, poolNameBytes.Length + userIdBytes.Length, 1);
                Buffer.BlockCopy(userPasswordBytes, 0, u2, poolNameBytes.Length + userIdBytes.Length + 1, userPasswordBytes.Length);

                var u2value = hashAlgo.ComputeHash(u2);

                // x = SHA-256(salt bytes ‖ inner hash), read as unsigned. saltBytes uses the same
                // signed conversion as the other values.
                var saltBytes = salt.ToByteArray();
                var u3saltxval = new byte[saltBytes.Length + u2value.Length];
                Buffer.BlockCopy(saltBytes, 0, u3saltxval, 0, saltBytes.Length);
                Buffer.BlockCopy(u2value, 0, u3saltxval, saltBytes.Length, u2value.Length);

                var u3saltxvalvalue = hashAlgo.ComputeHash(u3saltxval);

                BigInteger x = new BigInteger(1, u3saltxvalvalue);

                // S = (B − k·g^x)^(a + u·x) mod N, where Aa.Item2 is the private a. The final
                // Mod(N) keeps the result in [0, N).
                BigInteger s = B.Subtract(k.Multiply(g.ModPow(x, N))).ModPow(Aa.Item2.Add(u.Multiply(x)), N).Mod(N);

                Hkdf hKdf = new Hkdf();
                // HKDF takes u's bytes as salt, S's bytes as input key material and
                // DERIVED_KEY_INFO as info. It yields the 16-byte HMAC key used by
                // authenticateUser.
                byte[] hkdf = hKdf.DeriveKey(u.ToByteArray(), s.ToByteArray(), Encoding.UTF8.GetBytes(DERIVED_KEY_INFO), DERIVED_KEY_SIZE);
                return hkdf;
            }
        }

        /// <summary>
        /// HKDF over HMAC-SHA256: extract a pseudorandom key, then expand it to the requested
        /// length.
        /// </summary>
        class Hkdf
        {
            private Func<byte[], byte[], byte[]> keyedHash;

            public Hkdf()
            {
                // One HMACSHA256 is reused. keyedHash sets the key before each hash, so Extract
                // and Expand can use different keys on the same object.
                HMACSHA256 hmac = new HMACSHA256();
                keyedHash = (key, message) =>
                {
                    hmac.Key = key;
                    return hmac.ComputeHash(message);
                };
            }

            public byte[] Extract(byte[] salt, byte[] inputKeyMaterial)
            {
                // The PRK is HMAC(salt, input key material), always 32 bytes.
                return keyedHash(salt, inputKeyMaterial);
            }

            public byte[] Expand(byte[] prk, byte[] info, int outputLength)
            {
                byte[] Tprev = new byte[0];
                byte[] ret = new byte[outputLength];
                // Each round hashes previous block ‖ info ‖ counter under the PRK. With
                // outputLength 16, one 32-byte block fills 16 bytes and remaining drops to −16,
                // ending the loop. With 40, block 1 fills bytes 0–31, then block 2 (counter 2)
                // fills the last 8 at offset 32.
                for (int remainingLength = outputLength, counter = 1; remainingLength > 0; counter++)
                {
                    byte[] Ti = new byte[Tprev.Length + info.Length + 1];
                    Array.Copy(Tprev, 0, Ti, 0, Tprev.Length);
                    Array.Copy(info, 0, Ti, Tprev.Length, info.Length);
                    // The counter is stored as one byte starting at 1, so the first block has no
                    // previous bytes.
                    Ti[Ti.Length - 1] = (byte)counter;
                    Tprev = keyedHash(prk, Ti);
                    Array.Copy(Tprev, 0, ret, outputLength - remainingLength, Math.Min(Tprev.Length, remainingLength));
                    remainingLength -= Tprev.Length;
                }
                return ret;
            }

            public byte[] DeriveKey(byte[] salt, byte[] inputKeyMaterial, byte[] info, int outputLength)
            {
                var PRK = Extract(salt, inputKeyMaterial);
                var key = Expand(PRK, info, outputLength);
                return key;
            }
        }
    }
}
