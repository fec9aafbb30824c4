/*
 * Checks a reCAPTCHA response with Google's siteverify service and maps the JSON reply onto
 * Success and ErrorCodes.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Newtonsoft.Json;

namespace Jury.Web.Provider
{
    public class ReCaptcha
    {
        private string m_Success;

        [JsonProperty("success")]
        public string Success
        {
            get { return m_Success; }
            set { m_Success = value; }
        }

        private List<string> m_ErrorCodes;

        [JsonProperty("error-codes")]
        public List<string> ErrorCodes
        {
            get { return m_ErrorCodes; }
            set { m_ErrorCodes = value; }
        }


        /// <summary>
        /// Sends the site secret from JuryCache.Settings along with the client's response and IP in
        /// a blocking GET; network errors propagate from DownloadString.
        /// </summary>
        public static bool Validate(string EncodedResponse, string ip)
        {
            var client = new WebClient();

            var privateKey = JuryCache.Settings.RecaptchaSecretKey;

            var url = $"https://www.google.com/recaptcha/api/siteverify?secret={privateKey}&response={EncodedResponse}&remoteip={ip}";
            var json = client.DownloadString(url);

            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<ReCaptcha>(json);
            // Success is a string, so Json.NET turns a JSON true into "True"; the comparison
            // ignores case.
            return (string.Equals(result.Success, "True", StringComparison.CurrentCultureIgnoreCase));
        }
    }
}
