/*
 * Sends JSON requests to a REST API and returns the response body as a string, or as a UserApi for
 * the login call. Each method fills the controller and function name into RestURL, sends the
 * request through _client, and returns the body when the status code is a success. For any other
 * status, the body is parsed as JSON and its Message member becomes the text of a thrown
 * Exception, so server error messages reach callers as exceptions. The parameterless constructor
 * reuses the client held by App.hClient.
 */
using System;
using System.Net.Http;
using System.Text;
using CalmeTix.Model;
using System.Threading.Tasks;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CalmeTix {


    public class RestService
    {

        public static string AssetAddress = "https://www.app.example";
        #region PriviVex root serevr
        public static string BaseAddress = Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android ? "https://app.example" : "https://app.example";
        #endregion
        #region PriviVex root serevr
        /// <summary>
        /// Static initializers run in textual order, so BaseAddress is set before this line reads
        /// it; RestURL is computed once, so assigning BaseAddress later leaves it unchanged.
        /// Controller "Login" and function "PostCheckLogin" give BaseAddress +
        /// "/api/Login/PostCheckLogin".
        /// </summary>
        public static string RestURL = BaseAddress + "/api/{0}/{1}";
        #endregion


        /// <summary>
        /// Every request of an instance goes through this client; which client it is depends on the
        /// constructor used.
        /// </summary>
        HttpClient _client;
        public RestService()
        {
            #region PriviVex root serevr
            // This is the same object as App.hClient, so settings made on that client, such as
            // default headers, apply to these requests too.
            _client = App.hClient;
            #endregion
        }

        public async Task<string> ApiPostAsync(string inputJson, string controller, string functionName)
        {
            var uri = new Uri(string.Format(RestURL, controller, functionName));
            
            try
            {
                HttpResponseMessage response = null;

                // inputJson is sent unchanged, so it must already be serialized JSON.
                var content = new StringContent(inputJson, Encoding.UTF8, "application/json");

                response = await _client.PostAsync(uri, content);

                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsStringAsync();
                }
                else
                {
                    // A failure body that is not JSON makes the deserializer throw its own
                    // exception instead of the one below.
                    dynamic msgBody = JsonConvert.DeserializeObject<dynamic>(response.Content.ReadAsStringAsync().Result);

                    throw new Exception("" + msgBody.Message);
                }
            }
            catch (Exception ex)
            {
                // Both network errors and the exception built above for a failed status reach the
                // caller.
                throw ex;
            }
        }

        /// <summary>
        /// Works like ApiPostAsync but sends a GET with no body.
        /// </summary>
        public async Task<string> ApiGetAsync(string controller, string functionName)
        {
            var uri = new Uri(String.Format(RestURL , controller, functionName));
            
            try
            {
                HttpResponseMessage response = null;

                response = await _client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsStringAsync();
                }
                else
                {
                    dynamic msgBody = JsonConvert.DeserializeObject<dynamic>(response.Content.ReadAsStringAsync().Result);

                    throw new Exception("" + msgBody.Message);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<string> ApiGetAsyncParameter(string controller,
                                                       string functionName,
                                                       string para)
        {
            Uri uri;
            // A null or empty para gives the bare controller/function address.
            if(string.IsNullOrEmpty(para))
            {
                uri = new Uri(String.Format(RestURL, controller, functionName));
            }
            else
            {
                // para is appended after the formatting, so braces in it are kept as they are; it
                // must carry its own leading "?" or "/".
                uri = new Uri(String.Format(RestURL, controller, functionName) + para);
            }


            try
            {
                HttpResponseMessage response = null;

                response = await _client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsStringAsync();
                }
                else
                {
                    dynamic msgBody = JsonConvert.DeserializeObject<dynamic>(response.Content.ReadAsStringAsync().Result);

                    throw new Exception("" + msgBody.Message);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<UserApi> PostCheckLogin(UserApi DTO)
        {
            var uri = new Uri(string.Format(RestURL, "Login", "PostCheckLogin"));
            
            try
            {
                HttpResponseMessage response = null;

                // The DTO is serialized with Newtonsoft's default settings.
                var content = new StringContent(JsonConvert.SerializeObject(DTO), Encoding.UTF8, "application/json");

                response = await _client.PostAsync(uri, content);

                if (response.IsSuccessStatusCode)
                {
                    // The login endpoint answers with a JSON array and only its first element is
                    // returned; an empty array makes the indexer throw
                    // ArgumentOutOfRangeException.
                    return JsonConvert.DeserializeObject<List<UserApi>>(await response.Content.ReadAsStringAsync())[0];
                }
                else
                {
                    dynamic msgBody = JsonConvert.DeserializeObject<dynamic>(response.Content.ReadAsStringAsync().Result);

                    throw new Exception("" + msgBody.Message);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Creates a new HttpClient for this instance instead of using App.hClient.
        /// </summary>
        public RestService(string ApiController)
        {
            _client = new HttpClient();
        }
    }
}
