/*
 * Talks to the SyraNix server on behalf of the installer. It logs in with a GET request that
 * carries encoded credentials in the URL path, keeps the auth cookie the server returns, and sends
 * JSON POST calls to the installer API with that cookie. SendLogin(login, pwd, domain) has to run
 * before Send, because it stores both the cookie and the encoded credentials that Send reuses for
 * one automatic re-login when the server reports a session timeout. TestURL only checks that the
 * login endpoint answers with parseable JSON, and it overwrites the stored credentials. The
 * network methods catch exceptions, log them, and return a failed SyraNixResult or false instead
 * of throwing.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using PeldeLin.Common.Utils;

namespace PeldeLin.Labguard.Installer
{
    class SyraNixRequest
    {
        /// <summary>
        /// The raw string is kept only for the https prefix check, which decides whether the proxy
        /// is replaced.
        /// </summary>
        readonly string mySirusBaseURL;
        readonly Uri loginUrl;
        readonly Uri apiController;
        private static readonly string loginUrlPath = "LabguardInstallerAuth/Login/";
        private static readonly string apiControllerPath = "api/LabguardInstaller/";
        private const string AUTH_COOKIE_NAME = "SyraNixAuth";

        /// <summary>
        /// Outgoing JSON uses camelCase names and leaves out null properties. Json.NET also matches
        /// incoming names case-insensitively, so camelCase replies still fill the PascalCase
        /// properties below.
        /// </summary>
        static readonly JsonSerializerSettings jsonSerializerSettings =
            new JsonSerializerSettings
            {
                ContractResolver = new CamelCasePropertyNamesContractResolver(),
                NullValueHandling = NullValueHandling.Ignore
            };

        /// <summary>
        /// Set only by a successful login, and cleared at the start of every login attempt, so a
        /// failed re-login leaves Send with no cookie.
        /// </summary>
        Cookie authCookie;         //Cookie d'authentification
        /// <summary>
        /// Holds the Base64 form of the UTF-8 text login$_$password$_$domain, so Send can log in
        /// again without asking the user; TestURL replaces it with its own token.
        /// </summary>
        string loginToSend;

        public SyraNixRequest(string mySirusBaseURL)
        {
            this.mySirusBaseURL = mySirusBaseURL;
            Uri uri = new Uri(mySirusBaseURL);
            // These are relative paths resolved against the base URL. A base ending in .../app
            // resolves to .../LabguardInstallerAuth/Login/ with app dropped, while a base ending
            // in .../app/ keeps app.
            this.loginUrl = new Uri(uri, loginUrlPath);
            this.apiController = new Uri(uri, apiControllerPath);
        }

        public SyraNixResult<string> SendLogin(string login, string pwd, string domain)
        {

            // Persiste les infos dans le cas où une reconnexion soit nécessaire
            authCookie = null;
            // Example: login a, password b and domain c become a$_$b$_$c before Base64 encoding.
            // The token then travels as the last path segment of the login URL.
            string concat = login + "$_$" + pwd + "$_$" + domain;
            byte[] bytes = Encoding.UTF8.GetBytes(concat);
            loginToSend = Convert.ToBase64String(bytes);

            return SendLogin();
        }

        /// <summary>
        /// The login reply wraps the usual ApiResult in a Response property, unlike API calls,
        /// which return ApiResult directly.
        /// </summary>
        public class LoginResult
        {
            public ApiResult<string> Response { get; set; }
        }

        private SyraNixResult<string> SendLogin()
        {
            bool isOk = false;
            IEnumerable<string> messages = null;
            authCookie = null;

            try
            {
                // The token lands after Login/ because loginUrl ends with a slash.
                var httpRequest = (HttpWebRequest)WebRequest.Create(new Uri(loginUrl, loginToSend));
                httpRequest.CookieContainer = new CookieContainer();
                httpRequest.Method = "GET";
                httpRequest.ContentType = "application/json;charset=UTF-8";
                
                IWebProxy proxy = httpRequest.Proxy;
                // For base URLs that do not start with https, the system proxy is replaced by an
                // explicit proxy at the same address that sends the Windows default credentials.
                // Requests to https base URLs keep the system proxy unchanged.
                if (proxy != null && !mySirusBaseURL.StartsWith("https"))
                {
                    string proxyURI = proxy.GetProxy(httpRequest.RequestUri).ToString();
                    httpRequest.UseDefaultCredentials = true;
                    httpRequest.Proxy = new WebProxy(proxyURI, false)
                    {
                        Credentials = CredentialCache.DefaultCredentials
                    }; 
                }

                // GetResponse throws on error statuses. Those cases end in the catch below with
                // the generic message and no status code.
                using (var httpResponse = (HttpWebResponse)httpRequest.GetResponse())
                {
                    if (httpResponse.StatusCode == HttpStatusCode.OK)
                    {
                        using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                        {
                            LoginResult logResult = JsonConvert.DeserializeObject<LoginResult>(streamReader.ReadToEnd(), jsonSerializerSettings);
                            if (logResult != null)
                            {
                                var apiResult = logResult.Response;
                                // Status 0 counts as success even when no auth cookie came back;
                                // in that case authCookie stays null.
                                if (apiResult.Status == 0)
                                {
                                    messages = apiResult.Messages;
                                    Cookie cookie = httpResponse.Cookies[AUTH_COOKIE_NAME];
                                    if (cookie != null)
                                    {
                                        // Only name, value, path and domain are copied, so the
                                        // stored cookie carries none of the server's other cookie
                                        // attributes.
                                        authCookie = new Cookie(AUTH_COOKIE_NAME, cookie.Value, cookie.Path, cookie.Domain);
                                    }
                                    
                                    isOk = true;
                                }
                                else
                                {
                                    messages = apiResult.Messages;
                                }
                            }
                        }
                    }
                    else
                    {
                        isOk = false;
                        messages = new List<string> { I18N.Get("error.httpException") + " (code : " + (int)httpResponse.StatusCode + ")" };
                    }
                }
            }
            catch (Exception ex)
            {
                isOk = false;
                messages = new List<string> { I18N.Get("error.httpException") };
                Logger.Exception(ex);
            }

            // Login never returns a result object, only the success flag and the server's
            // messages. A reply body that parses to null gives false with no messages.
            return new SyraNixResult<string>(isOk, messages, null);
        }

        /// <summary>
        /// Envoi d'une requête POST à l'API avec le cookie d'authentification.
        /// Relance une connexion si la session a expiré.
        /// </summary>
        /// <typeparam name="T">Le type de retour attendu</typeparam>
        /// <param name="apiUrl">Le nom de la méthode à appeler</param>
        /// <param name="objectToSend">L'object contenant les données à envoyer</param>
        /// <param name="isRetry">Indique s'il s'agit d'une requête en nouvelle connexion</param>
        /// <returns>La réponse attendue</returns>
        internal SyraNixResult<T> Send<T>(string apiUrl, object objectToSend, bool isRetry = false)
        {
            bool isOk = false;
            IEnumerable<string> messages = null;
            T objectResult = default(T);

            try
            {
                // The API method name is appended as plain text to the controller URL. For
                // example, apiUrl Foo targets .../api/LabguardInstaller/Foo.
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(apiController + apiUrl);
                httpWebRequest.CookieContainer = new CookieContainer();
                // authCookie comes from the last login. If it is null, Add throws, and the call
                // ends in the catch with the generic HTTP error.
                httpWebRequest.CookieContainer.Add(authCookie);
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/json;charset=UTF-8";
                IWebProxy proxy = httpWebRequest.Proxy;
                if (proxy != null && !mySirusBaseURL.StartsWith("https"))
                {
                    string proxyURI = proxy.GetProxy(httpWebRequest.RequestUri).ToString();
                    httpWebRequest.UseDefaultCredentials = true;
                    httpWebRequest.Proxy = new WebProxy(proxyURI, false)
                    {
                        Credentials = CredentialCache.DefaultCredentials
                    };
                }

                using (var streamWriter = httpWebRequest.GetRequestStream())
                {
                    // The body is objectToSend serialized as camelCase JSON without null
                    // properties and written as UTF-8 bytes.
                    string json = JsonConvert.SerializeObject(objectToSend, jsonSerializerSettings);
                    byte[] bytes = Encoding.UTF8.GetBytes(json);
                    streamWriter.Write(bytes, 0, bytes.Length);
                    streamWriter.Close();
                }

                // Allows up to five minutes, or 300000 ms, for the response.
                httpWebRequest.Timeout = Convert.ToInt32(TimeSpan.FromMinutes(5).TotalMilliseconds);

                using (var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    if (httpResponse.StatusCode == HttpStatusCode.OK)
                    {
                        using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                        {
                            ApiResult<T> apiResult = JsonConvert.DeserializeObject<ApiResult<T>>(streamReader.ReadToEnd(), jsonSerializerSettings);
                            // Only status 0 yields success, with Content as the result. Any other
                            // status, apart from a first session timeout, is reported through the
                            // server's messages with IsOk false.
                            if (apiResult.Status == 0)
                            {
                                isOk = true;
                                objectResult = apiResult.Content;
                                messages = apiResult.Messages;
                            }
                            else if (apiResult.Status == (byte)EnumResultStatus.Result_SessionTimeout && !isRetry)
                            {
                                //On relance une connexion
                                SyraNixResult<string> loginResult = SendLogin();
                                // On a session timeout, SendLogin replays the stored credentials
                                // and the call is then repeated once with isRetry set. Trace: the
                                // first reply is 100, the re-login succeeds, and the second reply
                                // is 100 again; the retry skips this branch and returns the
                                // server's messages with IsOk false. If the re-login fails, its
                                // own messages are returned instead.
                                if (loginResult.IsOk)
                                {
                                    return Send<T>(apiUrl, objectToSend, true);
                                }
                                else
                                {
                                    messages = loginResult.Messages;
                                }
                            }
                            else
                            {
                                messages = apiResult.Messages;
                            }
                        }
                    }
                    else
                    {
                        isOk = false;
                        messages = new List<string> { I18N.Get("error.httpException") + " (code : " + (int)httpResponse.StatusCode + ")" };
                    }
                }
            }
            catch (Exception ex)
            {
                isOk = false;
                messages = new List<string> { I18N.Get("error.httpException") };
                Logger.Exception(ex);
            }

            // objectResult stays default(T) unless the server reported status 0.
            return new SyraNixResult<T>(isOk, messages, objectResult);
        }

        /// <summary>
        /// Sends a login with 0 for login, password and domain. Returns true when the endpoint
        /// answers 200 with JSON that parses to a non-null object, whatever status that JSON
        /// carries. It replaces the stored login token, so SendLogin with real credentials must
        /// follow before Send can re-login.
        /// </summary>
        internal bool TestURL()
        {
            try
            {
                string concat = "0$_$0$_$0";
                byte[] bytes = Encoding.UTF8.GetBytes(concat);
                loginToSend = Convert.ToBase64String(bytes);

                var httpRequest = (HttpWebRequest)WebRequest.Create(new Uri(loginUrl, loginToSend));
                httpRequest.CookieContainer = new CookieContainer();
                httpRequest.Method = "GET";
                httpRequest.ContentType = "application/json;charset=UTF-8";

                IWebProxy proxy = httpRequest.Proxy;
                if (proxy != null && !mySirusBaseURL.StartsWith("https"))
                {
                    string proxyURI = proxy.GetProxy(httpRequest.RequestUri).ToString();
                    httpRequest.UseDefaultCredentials = true;
                    httpRequest.Proxy = new WebProxy(proxyURI, false)
                    {
                        Credentials = CredentialCache.DefaultCredentials
                    };
                }

                using (var httpResponse = (HttpWebResponse)httpRequest.GetResponse())
                {
                    if (httpResponse.StatusCode == HttpStatusCode.OK)
                    {
                        using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                        {
                            LoginResult logResult = JsonConvert.DeserializeObject<LoginResult>(streamReader.ReadToEnd(), jsonSerializerSettings);
                            if (logResult != null)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
            }

            return false;
        }

        //Résultat attendu d'une requête
        public enum EnumResultStatus : byte
        {
            /// <summary>
            /// These are the values of ApiResult.Status. Send compares against 0 and
            /// Result_SessionTimeout; any other value is left to the server's messages.
            /// </summary>
            Result_Success = 0,
            Result_Error = 1,
            Result_UserIsLocked = 91,
            Result_SessionDuplicated = 99,
            Result_SessionTimeout = 100,
            Result_VersionUpdated = 101
        }

        public class ApiResult<T>
        {
            public byte Status { get; set; }

            public IEnumerable<string> Messages { get; set; }

            /// <summary>
            /// Send reads Content only when Status is 0.
            /// </summary>
            public T Content { get; set; }
        }
    }
}
