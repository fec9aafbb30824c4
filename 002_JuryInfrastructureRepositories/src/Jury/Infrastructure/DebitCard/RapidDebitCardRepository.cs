/*
 * Moves money onto and off juror debit accounts through a remote JSON-over-HTTP service. The
 * AllowDigitalPayments setting picks one of two branches: a card branch under /prepaidservices or
 * a digital branch under /apiservices. FundDebitCard and DefundDebitCard each store the settings,
 * fetch a token from the branch's oauth/token endpoint into _authenticateResponse, then call one
 * private method. That method builds a request object from the PaymentCheck, POSTs it with the
 * token and turns any exception into a response carrying a fixed error code. The public method
 * then writes the outcome onto the check and returns whether the service code was "0". The classes
 * after the repository are the request and response shapes, serialized with null properties left
 * out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using Retriever = Jury.Domain.Entities.Setting.Retriever;

namespace Jury.Infrastructure.DebitCard
{
    /// <summary>
    /// Both public operations follow the same order: store settings, authenticate, move money,
    /// record the result on the check. The private helpers read the two instance fields, so they
    /// only work after FundDebitCard or DefundDebitCard has set them on the same instance. Each new
    /// call overwrites both fields.
    /// </summary>
    public class RapidDebitCardRepository : IDebitCardRepository
    {
        /// <summary>
        /// Token result of the most recent AuthenticateForCard or AuthenticateForDigital call. The
        /// money helpers build their Authorization header from its token_type and access_token.
        /// </summary>
        public RapidAuthenticateResponse _authenticateResponse;
        /// <summary>
        /// Settings passed to the current FundDebitCard or DefundDebitCard call. The authenticate
        /// methods, the money methods and the request constructors read URLs, credentials and agent
        /// identifiers from it.
        /// </summary>
        private Retriever _settings;

        /// <summary>
        /// Builds a sample check for a 20 unit payment against one card number and funds it. It
        /// then changes the card number and defunds the same check. The Retriever is built from an
        /// empty setting list, so the URLs and credentials come from whatever that class returns
        /// for missing settings.
        /// </summary>
        public static void Test()
        {
            int hold = 20;
            RapidDebitCardRepository rapid = new RapidDebitCardRepository();
            Retriever ret = new Retriever(new List<Setting>());
            PaymentCheck check = new PaymentCheck();
            check.PaymentBatchId = 44443;
            check.PoolJuror = new PoolJuror();
            check.PoolJuror.Juror = new Juror();
            check.PoolJuror.Juror.Id = 123;
            check.PoolJuror.Juror.FirstName = "BOB";
            check.PoolJuror.Juror.LastName = "SMITH";
            check.PoolJuror.Juror.Address1 = "123 APPLE ST";
            check.PoolJuror.Juror.City = "ORLANDO";
            check.PoolJuror.Juror.State = "FL";
            check.PoolJuror.Juror.Zip = "32786";
            check.PoolJuror.Juror.DOB = new DateTime(1974, 06, 09);
            check.PoolJuror.Juror.Email = "test.juror@mail.example";
            check.PoolJuror.Juror.TextingNumber = "123-867-5309";
            check.PoolJuror.DebitCardID = "70000505003";
            check.Amount = hold;
            rapid.FundDebitCard(check, ret);
            check.PoolJuror.DebitCardID = "70000507006";
            rapid.DefundDebitCard(check, ret);
        }
        /// <summary>
        /// Returns true only when the service's response code trims to "0". The response code is
        /// read from responseCode on the digital branch and from errorCode on the card branch. On
        /// both outcomes RefNumber and ProcessResult on the check are updated, so the caller must
        /// persist the check to keep the result.
        /// </summary>
        public bool FundDebitCard(PaymentCheck check, Retriever settings)
        {
            // Must be stored before authenticating, because AuthenticateForDigital,
            // AuthenticateForCard and the request constructors all read _settings.
            _settings = settings;
            bool isDigital = settings.AllowDigitalPayments;
            if (isDigital)
            {
                AuthenticateForDigital();
                AddDigitalMoneyResponse response = AddDigitalMoney(check);
                // A transport failure also lands here as a failure, because AddDigitalMoney maps
                // exceptions to responseCode "99998" or "99999".
                if (response.responseCode.NullSafeTrim() == "0")
                {
                    // A digital load to a juror with no account number yet takes the accountNumber
                    // the service returns. Later loads and defunds then send that number as the
                    // account.
                    if (check.PoolJuror.DebitCardID.IsEmpty())
                    {
                        check.PoolJuror.DebitCardID = response.accountNumber;
                    }

                    // RefNumber accumulates references across calls, so null is normalized to ""
                    // before appending.
                    if (check.RefNumber == null)
                    {
                        check.RefNumber = "";
                    }

                    // A separator is added only when both the existing text and the new reference
                    // are non-empty. For example, RefNumber "A1" and txnRefNumber "B2" give "A1,
                    // B2", while RefNumber null and txnRefNumber "B2" give "B2".
                    if (!check.RefNumber.IsEmpty() && !response.txnRefNumber.IsEmpty())
                        check.RefNumber += ", ";

                    check.RefNumber += response.txnRefNumber.NullSafeTrim();
                    // ProcessResult keeps the whole response as JSON, with null members left out,
                    // for later inspection.
                    string pr = JsonConvert.SerializeObject(response,
                        new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                    check.ProcessResult = pr;
                    return true;
                }
                else
                {

                    if (check.RefNumber == null)
                    {
                        check.RefNumber = "";
                    }

                    if (!check.RefNumber.IsEmpty() && !response.txnRefNumber.IsEmpty())
                        check.RefNumber += ", ";

                    check.RefNumber += response.txnRefNumber.NullSafeTrim();
                    // A failed call is recorded the same way as a success, with an "ERROR: "
                    // prefix so the stored text can be told apart.
                    string pr =
                        "ERROR: " + JsonConvert.SerializeObject(response,
                            new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                    check.ProcessResult = pr;
                    return false;
                }
            }
            else
            {
                // Card branch: it uses the /prepaidservices token and endpoints, and its responses
                // carry the result in errorCode rather than responseCode.
                AuthenticateForCard();
                AddCardMoneyResponse response = AddCardMoney(check);
                // AddCardMoney converts exceptions into errorCode "99998" for web errors and
                // "99999" for others, so those also return false here.
                if (response.errorCode.NullSafeTrim() == "0")
                {
                    if (check.RefNumber == null)
                    {
                        check.RefNumber = "";
                    }

                    if (!check.RefNumber.IsEmpty() && !response.txnRefNumber.IsEmpty())
                        check.RefNumber += ", ";

                    check.RefNumber += response.txnRefNumber.NullSafeTrim();
                    string pr = JsonConvert.SerializeObject(response,
                        new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                    check.ProcessResult = pr;
                    return true;
                }
                else
                {
                    if (check.RefNumber == null)
                    {
                        check.RefNumber = "";
                    }

                    if (!check.RefNumber.IsEmpty() && !response.txnRefNumber.IsEmpty())
                        check.RefNumber += ", ";

                    check.RefNumber += response.txnRefNumber.NullSafeTrim();
                    string pr =
                        "ERROR: " + JsonConvert.SerializeObject(response,
                            new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                    check.ProcessResult = pr;
                    return false;
                }
            }
        }

        /// <summary>
        /// Mirrors FundDebitCard but calls the reversal endpoints. The digital branch never assigns
        /// DebitCardID, so the check must already carry the account number being debited.
        /// </summary>
        public bool DefundDebitCard(PaymentCheck check, Retriever settings)
        {
            _settings = settings;
            bool isDigital = settings.AllowDigitalPayments;
            if (isDigital)
            {
                AuthenticateForDigital();
                RemoveDigitalMoneyResponse response = RemoveDigitalMoney(check);
                // Same "0" success test and the same RefNumber/ProcessResult bookkeeping as in
                // FundDebitCard.
                if (response.responseCode.NullSafeTrim() == "0")
                {
                    if (check.RefNumber == null)
                    {
                        check.RefNumber = "";
                    }

                    if (!check.RefNumber.IsEmpty() && !response.txnRefNumber.IsEmpty())
                        check.RefNumber += ", ";

                    check.RefNumber += response.txnRefNumber.NullSafeTrim();
                    string pr = JsonConvert.SerializeObject(response,
                        new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                    check.ProcessResult = pr;
                    return true;
                }
                else
                {
                    if (check.RefNumber == null)
                    {
                        check.RefNumber = "";
                    }

                    if (!check.RefNumber.IsEmpty() && !response.txnRefNumber.IsEmpty())
                        check.RefNumber += ", ";

                    check.RefNumber += response.txnRefNumber.NullSafeTrim();
                    string pr =
                        "ERROR: " + JsonConvert.SerializeObject(response,
                            new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                    check.ProcessResult = pr;
                    return false;
                }
            }
            else
            {
                AuthenticateForCard();
                RemoveCardMoneyResponse response = RemoveCardMoney(check);
                // Card reversal reports its result in errorCode, like the card load.
                if (response.errorCode.NullSafeTrim() == "0")
                {
                    if (check.RefNumber == null)
                    {
                        check.RefNumber = "";
                    }

                    if (!check.RefNumber.IsEmpty() && !response.txnRefNumber.IsEmpty())
                        check.RefNumber += ", ";

                    check.RefNumber += response.txnRefNumber.NullSafeTrim();
                    string pr = JsonConvert.SerializeObject(response,
                        new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                    check.ProcessResult = pr;
                    return true;
                }
                else
                {
                    if (check.RefNumber == null)
                    {
                        check.RefNumber = "";
                    }

                    if (!check.RefNumber.IsEmpty() && !response.txnRefNumber.IsEmpty())
                        check.RefNumber += ", ";

                    check.RefNumber += response.txnRefNumber.NullSafeTrim();
                    string pr =
                        "ERROR: " + JsonConvert.SerializeObject(response,
                            new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                    check.ProcessResult = pr;
                    return false;
                }
            }
        }

        /// <summary>
        /// Requests a token with GET from the card token endpoint. The client id and access value
        /// go in the query string, and the username and password go in a Basic Authorization
        /// header. The result, or an error description, is left in _authenticateResponse. Nothing
        /// is returned, and the callers do not check it before sending the money request.
        /// </summary>
        private void AuthenticateForCard()
        {
            // DebitCardURL is used as the base with no separator added, so it is expected to have
            // no trailing slash.
            string URL = _settings.DebitCardURL +
                         "/prepaidservices/secure/oauth/token?grant_type=password&username=" +
                         _settings.DebitCardAppClientID + "&password=" + _settings.DebitCardAppClientAccess;
            var request = (HttpWebRequest)WebRequest.Create(URL);
            request.KeepAlive = false;
            request.AllowAutoRedirect = false;
            request.Timeout = 360000; //set to 6 minutes                                               
            request.Method = "GET";

            // Basic authentication value: "username:password" turned into bytes with
            // Encoding.Default and then Base64-encoded.
            string postData = _settings.DebitCardAppAuthUsername + ":" + _settings.DebitCardAppAuthPassword;
            postData = Convert.ToBase64String(Encoding.Default.GetBytes(postData));
            request.Headers["Authorization"] = "Basic " + postData;

            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    using (var reader = new StreamReader(response.GetResponseStream()))
                    {
                        var contentGet = reader.ReadToEnd();
                        // If the body deserializes to null, _authenticateResponse becomes null.
                        // The later token_type access then throws inside the money method and is
                        // reported there as "99999".
                        _authenticateResponse =
                            JsonConvert.DeserializeObject<RapidAuthenticateResponse>(contentGet,
                                new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                    }
                }
            }
            catch (WebException httpEx)
            {
                // Prefers the error body sent by the server. With no response at all, such as a
                // timeout or DNS failure, it falls back to the exception message.
                string text = httpEx.Response != null
                    ? new StreamReader(httpEx.Response.GetResponseStream()).ReadToEnd()
                    : httpEx.Message;
                try
                {
                    // The service may return its error as JSON in the same token shape, so that is
                    // tried first.
                    _authenticateResponse = JsonConvert.DeserializeObject<RapidAuthenticateResponse>(text,
                        new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                }
                catch
                {
                    // A non-JSON error body, or plain exception text, makes deserialization throw.
                    // The raw text is then kept in errorMessage with a fixed marker in errorCode.
                    _authenticateResponse = new RapidAuthenticateResponse
                    {
                        errorMessage = text,
                        errorCode = "see error, could not deserialize"
                    };
                }
            }
        }

        /// <summary>
        /// Same flow as AuthenticateForCard, but against the /apiservices token endpoint used by
        /// the digital branch.
        /// </summary>
        private void AuthenticateForDigital()
        {
            string URL = _settings.DebitCardURL +
                         "/apiservices/secure/oauth/token?grant_type=password&username=" +
                         _settings.DebitCardAppClientID + "&password=" + _settings.DebitCardAppClientAccess;
            var request = (HttpWebRequest)WebRequest.Create(URL);
            request.KeepAlive = false;
            request.AllowAutoRedirect = false;
            request.Timeout = 360000; //set to 6 minutes                                               
            request.Method = "GET";

            string postData = _settings.DebitCardAppAuthUsername + ":" + _settings.DebitCardAppAuthPassword;
            postData = Convert.ToBase64String(Encoding.Default.GetBytes(postData));
            request.Headers["Authorization"] = "Basic " + postData;

            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    using (var reader = new StreamReader(response.GetResponseStream()))
                    {
                        var contentGet = reader.ReadToEnd();
                        _authenticateResponse =
                            JsonConvert.DeserializeObject<RapidAuthenticateResponse>(contentGet,
                                new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                    }
                }
            }
            catch (WebException httpEx)
            {
                string text = httpEx.Response != null
                    ? new StreamReader(httpEx.Response.GetResponseStream()).ReadToEnd()
                    : httpEx.Message;
                try
                {
                    _authenticateResponse = JsonConvert.DeserializeObject<RapidAuthenticateResponse>(text,
                        new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                }
                catch
                {
                    _authenticateResponse = new RapidAuthenticateResponse
                    {
                        errorMessage = text,
                        errorCode = "see error, could not deserialize"
                    };
                }
            }
        }

        /// <summary>
        /// Loads money onto a card account and enrolls it, then returns the service's parsed
        /// answer. It never throws: every exception becomes a response object with errorCode set,
        /// so FundDebitCard can treat all outcomes the same way.
        /// </summary>
        private AddCardMoneyResponse AddCardMoney(PaymentCheck check)
        {
            try
            {
                string URL = _settings.DebitCardURL +
                             "/prepaidservices/rest/external-bulk-cards/nokyc/loadAmountAndEnroll";
                // The request constructor reads the juror, amount and agent identifiers from the
                // check and _settings. A null PoolJuror or Juror throws here and is reported as
                // "99999".
                AddCardMoneyRequest account = new AddCardMoneyRequest(check, _settings);
                string item = JsonConvert.SerializeObject(account,
                    new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                var request = (HttpWebRequest)WebRequest.Create(URL);

                request.KeepAlive = false;
                request.AllowAutoRedirect = false;
                request.Timeout = 360000; //set to 6 minutes                                               
                // The body is encoded first because ContentLength must equal the byte count and
                // must be set before the request stream is opened.
                byte[] bytes = Encoding.UTF8.GetBytes(item);

                request.ContentLength = bytes.Length;
                request.Method = "POST";
                request.ContentType = "application/json; charset=utf-8";

                // Relies on a token fetched just before by AuthenticateForCard. If that failed,
                // the header is built from whatever the error object holds.
                string auth = _authenticateResponse.token_type + " " + _authenticateResponse.access_token;
                request.Headers["Authorization"] = auth;

                // Writing the body and disposing the stream completes the upload before
                // GetResponse sends the request.
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }

                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    using (var reader = new StreamReader(response.GetResponseStream()))
                    {
                        var contentGet = reader.ReadToEnd();
                        // Deserialized with default settings. An empty body yields null, which
                        // FundDebitCard would then dereference.
                        AddCardMoneyResponse result =
                            JsonConvert.DeserializeObject<AddCardMoneyResponse>(contentGet);

                        return result;
                    }
                }
            }
            catch (WebException httpEx)
            {
                // Any WebException, including non-2xx status codes thrown by GetResponse, is
                // reported with errorCode "99998" and the server's error body, or the full
                // exception text if there was no response.
                AddCardMoneyResponse ret = new AddCardMoneyResponse();
                ret.errorCode = "99998";
                ret.errorMessage = httpEx.Response != null
                    ? new StreamReader(httpEx.Response.GetResponseStream()).ReadToEnd()
                    : httpEx.ToString();
                return ret;
            }
            catch (Exception exception)
            {
                // Non-web failures, such as bad settings or JSON errors, are reported with
                // errorCode "99999" and the full exception text.
                AddCardMoneyResponse ret = new AddCardMoneyResponse();
                ret.errorCode = "99999";
                ret.errorMessage = exception.ToString();
                return ret;
            }
        }

        /// <summary>
        /// Digital counterpart of AddCardMoney: it posts an agent-to-customer transfer and maps
        /// exceptions to responseCode "99998" or "99999" instead of throwing.
        /// </summary>
        private AddDigitalMoneyResponse AddDigitalMoney(PaymentCheck check)
        {
            try
            {
                // Its answer can include an accountNumber, which FundDebitCard stores on a juror
                // that has none.
                string URL = _settings.DebitCardURL + "/apiservices/rest/v1/transferFromAgentToCustomer";
                AddDigitalMoneyRequest account = new AddDigitalMoneyRequest(check, _settings);
                string item = JsonConvert.SerializeObject(account,
                    new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                var request = (HttpWebRequest)WebRequest.Create(URL);

                request.KeepAlive = false;
                request.AllowAutoRedirect = false;
                request.Timeout = 360000; //set to 6 minutes                                               
                byte[] bytes = Encoding.UTF8.GetBytes(item);

                request.ContentLength = bytes.Length;
                request.Method = "POST";
                request.ContentType = "application/json; charset=utf-8";

                string auth = _authenticateResponse.token_type + " " + _authenticateResponse.access_token;
                request.Headers["Authorization"] = auth;

                using (var stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }

                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    using (var reader = new StreamReader(response.GetResponseStream()))
                    {
                        var contentGet = reader.ReadToEnd();
                        AddDigitalMoneyResponse result =
                            JsonConvert.DeserializeObject<AddDigitalMoneyResponse>(contentGet);

                        return result;
                    }
                }
            }
            catch (WebException httpEx)
            {
                AddDigitalMoneyResponse ret = new AddDigitalMoneyResponse();
                // Digital responses use responseCode/responseMessage, so the error is reported in
                // those fields rather than errorCode.
                ret.responseCode = "99998";
                ret.responseMessage = httpEx.Response != null
                    ? new StreamReader(httpEx.Response.GetResponseStream()).ReadToEnd()
                    : httpEx.ToString();
                return ret;
            }
            catch (Exception exception)
            {
                AddDigitalMoneyResponse ret = new AddDigitalMoneyResponse();
                ret.responseCode = "99999";
                ret.responseMessage = exception.ToString();
                return ret;
            }
        }

        /// <summary>
        /// Reverses funds on a card account with the same request, auth and error-mapping pattern
        /// as AddCardMoney. The amount sent comes only from check.Amount.
        /// </summary>
        private RemoveCardMoneyResponse RemoveCardMoney(PaymentCheck check)
        {
            try
            {
                string URL = _settings.DebitCardURL + "/prepaidservices/rest/external-bulk-cards/reverseFunds";

                RemoveCardMoneyRequest account = new RemoveCardMoneyRequest(check, _settings);
                string item = JsonConvert.SerializeObject(account,
                    new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                var request = (HttpWebRequest)WebRequest.Create(URL);

                request.KeepAlive = false;
                request.AllowAutoRedirect = false;
                request.Timeout = 360000; //set to 6 minutes                                               
                // This body is encoded with code page 1252. ContentLength is taken from that byte
                // count, so the two must stay together if the encoding changes.
                byte[] bytes = Encoding.GetEncoding(1252).GetBytes(item);

                request.ContentLength = bytes.Length;
                request.Method = "POST";
                request.ContentType = "application/json; charset=utf-8";

                string auth = _authenticateResponse.token_type + " " + _authenticateResponse.access_token;
                request.Headers["Authorization"] = auth;

                using (var stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }

                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    using (var reader = new StreamReader(response.GetResponseStream()))
                    {
                        var contentGet = reader.ReadToEnd();
                        RemoveCardMoneyResponse result =
                            JsonConvert.DeserializeObject<RemoveCardMoneyResponse>(contentGet);

                        return result;
                    }
                }
            }
            catch (WebException httpEx)
            {
                RemoveCardMoneyResponse ret = new RemoveCardMoneyResponse();
                ret.errorCode = "99998";
                ret.errorMessage = httpEx.Response != null
                    ? new StreamReader(httpEx.Response.GetResponseStream()).ReadToEnd()
                    : httpEx.ToString();
                return ret;
            }
            catch (Exception exception)
            {
                RemoveCardMoneyResponse ret = new RemoveCardMoneyResponse();
                ret.errorCode = "99999";
                ret.errorMessage = exception.ToString();
                return ret;
            }
        }

        /// <summary>
        /// Digital reversal, a customer-to-agent transfer, following the RemoveCardMoney pattern
        /// with responseCode carrying the result.
        /// </summary>
        private RemoveDigitalMoneyResponse RemoveDigitalMoney(PaymentCheck check)
        {
            try
            {
                string URL = _settings.DebitCardURL + "/apiservices/rest/v1/transferFromCustomerToAgent";

                RemoveDigitalMoneyRequest account = new RemoveDigitalMoneyRequest(check, _settings);
                string item = JsonConvert.SerializeObject(account,
                    new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                var request = (HttpWebRequest)WebRequest.Create(URL);

                request.KeepAlive = false;
                request.AllowAutoRedirect = false;
                request.Timeout = 360000; //set to 6 minutes                                               
                // Encoded with code page 1252 like the card reversal. The length header is
                // computed from these same bytes.
                byte[] bytes = Encoding.GetEncoding(1252).GetBytes(item);

                request.ContentLength = bytes.Length;
                request.Method = "POST";
                request.ContentType = "application/json; charset=utf-8";

                string auth = _authenticateResponse.token_type + " " + _authenticateResponse.access_token;
                request.Headers["Authorization"] = auth;

                using (var stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }

                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    using (var reader = new StreamReader(response.GetResponseStream()))
                    {
                        var contentGet = reader.ReadToEnd();
                        RemoveDigitalMoneyResponse result =
                            JsonConvert.DeserializeObject<RemoveDigitalMoneyResponse>(contentGet);

                        return result;
                    }
                }
            }
            catch (WebException httpEx)
            {
                RemoveDigitalMoneyResponse ret = new RemoveDigitalMoneyResponse();
                ret.responseCode = "99998";
                ret.responseMessage = httpEx.Response != null
                    ? new StreamReader(httpEx.Response.GetResponseStream()).ReadToEnd()
                    : httpEx.ToString();
                return ret;
            }
            catch (Exception exception)
            {
                RemoveDigitalMoneyResponse ret = new RemoveDigitalMoneyResponse();
                ret.responseCode = "99999";
                ret.responseMessage = exception.ToString();
                return ret;
            }
        }
    }

    /// <summary>
    /// Shape of the token endpoint's JSON. On success the token fields are filled. The authenticate
    /// methods fill errorCode/errorMessage themselves when the error body cannot be parsed.
    /// </summary>
    public class RapidAuthenticateResponse
    {
        public string access_token { get; set; }
        public string token_type { get; set; }
        public string refresh_token { get; set; }
        public string expires_in { get; set; }
        public string errorCode { get; set; }
        public string errorMessage { get; set; }
    }

    /// <summary>
    /// JSON body for the card load-and-enroll call. Property names serialize exactly as written,
    /// and any left null are dropped by NullValueHandling.Ignore.
    /// </summary>
    public class AddCardMoneyRequest
    {
        public AddCardMoneyRequest(PaymentCheck check, Retriever settings)
        {
            this.clientId = settings.DebitCardClientID;
            long hold = 0;
            // A missing or non-numeric setting makes TryParse leave 0, so "abc" or null is sent as
            // agentAccountNumber 0.
            Int64.TryParse(settings.DebitCardAgentAccountNumber, out hold);
            this.agentAccountNumber = hold;
            this.agentANI = settings.DebitCardAgentANI;
            requestKey = "ACCOUNT_NUMBER";
            requestValue = check.PoolJuror.DebitCardID.NullSafeTrim();
            // Amount takes precedence over UVAmount. For example, Amount null and UVAmount 15
            // gives 15, and Amount 0 and UVAmount 0 leaves the decimal default of 0. A null
            // nullable compared with 0 is false, so null amounts fall through.
            if (check.Amount > 0)
            {
                this.txnAmount = check.Amount ?? 0;
            }
            else if (check.UVAmount > 0)
            {
                this.txnAmount = check.UVAmount ?? 0;
            }

            // Formatted with the current culture's currency format. Under en-US, 20 becomes "Load
            // Amount of $20.00".
            this.txnDescription = "Load Amount of " + this.txnAmount.ToString("c");
            // A null PaymentBatchId becomes "0".
            this.clientTransId = check.PaymentBatchId.GetValueOrDefault().ToString();
            this.cardHolderId = check.PoolJuror.Juror.Id.ToString();
            this.activateFlag = true;
            this.optedForCard = true;
            this.acceptedTermsAndConditions = true;
            this.cardDetails = new AddCardMoneyRequestCardDetails();
            this.cardDetails.firstName = check.PoolJuror.Juror.FirstName;
            this.cardDetails.lastName = check.PoolJuror.Juror.LastName;

            // A null DOB becomes DateTime.MinValue, which formats as "01/01/0001". The "/" is the
            // current culture's date separator, so 1974-06-09 becomes "06/09/1974" under en-US.
            this.cardDetails.dateOfBirth = check.PoolJuror.Juror.DOB.GetValueOrDefault().ToString("MM/dd/yyyy");
            this.cardDetails.address1 = check.PoolJuror.Juror.Address1;
            // Optional contact and address fields are set only when present, so empty values are
            // left null and omitted from the JSON.
            if (!check.PoolJuror.Juror.Address2.IsEmpty())
            {
                this.cardDetails.address2 = check.PoolJuror.Juror.Address2;
            }

            this.cardDetails.city = check.PoolJuror.Juror.City;
            this.cardDetails.state = check.PoolJuror.Juror.State;
            this.cardDetails.zip = check.PoolJuror.Juror.Zip;
            if (!check.PoolJuror.Juror.TextingNumber.IsEmpty())
            {
                // Strips common phone punctuation and spaces. For example, "123-867-5309" becomes
                // "1238675309". Other characters pass through unchanged.
                this.cardDetails.mobileNumber = check.PoolJuror.Juror.TextingNumber
                    .Replace("(", "")
                    .Replace(")", "")
                    .Replace("-", "")
                    .Replace(".", "")
                    .Replace(" ", "");
            }

            if (!check.PoolJuror.Juror.Email.IsEmpty())
            {
                this.cardDetails.Email = check.PoolJuror.Juror.Email;
            }
        }

        /// <summary>
        /// Fields set unconditionally by the constructor are always serialized. The booleans are
        /// always sent as true.
        /// </summary>
        public string clientId { get; set; }
        public long agentAccountNumber { get; set; }
        public string agentANI { get; set; }
        public bool activateFlag { get; set; }
        public string cardHolderId { get; set; }
        public string clientTransId { get; set; }
        public decimal txnAmount { get; set; }
        public string txnDescription { get; set; }
        public string requestKey { get; set; }
        public string requestValue { get; set; }
        /// <summary>
        /// The constructor never sets this, so it stays null and is omitted unless set afterward.
        /// </summary>
        public int? cardLastFourDigits { get; set; }
        //cardLastFourDigits is the last 4 digits of the card number
        public bool optedForCard { get; set; }
        public bool acceptedTermsAndConditions { get; set; }
        public AddCardMoneyRequestCardDetails cardDetails { get; set; }
    }

    /// <summary>
    /// Cardholder identity nested inside AddCardMoneyRequest.cardDetails.
    /// </summary>
    public class AddCardMoneyRequestCardDetails
    {
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string dateOfBirth { get; set; }
        public string mobileNumber { get; set; }
        /// <summary>
        /// Serialized as "Email" with a capital E, unlike its sibling properties.
        /// </summary>
        public string Email { get; set; }
        public string address1 { get; set; }
        public string address2 { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        /// <summary>
        /// The AddCardMoneyRequest constructor does not set country, so it is omitted from that
        /// request unless set later.
        /// </summary>
        public string country { get; set; }
        public string zip { get; set; }
    }

    /// <summary>
    /// Card load result. errorCode "0" means success to FundDebitCard, and txnRefNumber is appended
    /// to the check's RefNumber.
    /// </summary>
    public class AddCardMoneyResponse
    {
        public string errorCode { get; set; }
        public string errorMessage { get; set; }
        public string requestKey { get; set; }
        public string requestValue { get; set; }
        public string txnRefNumber { get; set; }
    }

    /// <summary>
    /// JSON body for the card reversal. It identifies the account by number and carries only the
    /// amount and batch id, with no cardholder details.
    /// </summary>
    public class RemoveCardMoneyRequest
    {
        public RemoveCardMoneyRequest(PaymentCheck check, Retriever settings)
        {
            this.clientId = settings.DebitCardClientID;
            long hold = 0;
            Int64.TryParse(settings.DebitCardAgentAccountNumber, out hold);
            this.agentAccountNumber = hold;
            this.agentANI = settings.DebitCardAgentANI;
            requestKey = "ACCOUNT_NUMBER";
            requestValue = check.PoolJuror.DebitCardID.NullSafeTrim();
            // Unlike the load request, only Amount is used here. A null Amount sends 0, and
            // UVAmount is ignored.
            this.txnAmount = check.Amount ?? 0;
            this.clientTransId = check.PaymentBatchId.GetValueOrDefault().ToString();
        }

        public string clientId { get; set; }
        public long agentAccountNumber { get; set; }
        public string agentANI { get; set; }
        public decimal txnAmount { get; set; }
        public string clientTransId { get; set; }
        public string requestKey { get; set; }
        public string requestValue { get; set; }
    }

    /// <summary>
    /// Card reversal result. It has the same fields as AddCardMoneyResponse and is read the same
    /// way by DefundDebitCard.
    /// </summary>
    public class RemoveCardMoneyResponse
    {
        public string errorCode { get; set; }
        public string errorMessage { get; set; }
        public string requestKey { get; set; }
        public string requestValue { get; set; }
        public string txnRefNumber { get; set; }
    }

    /// <summary>
    /// JSON body for the digital agent-to-customer transfer. Cardholder fields sit at the top level
    /// rather than in a nested details object.
    /// </summary>
    public class AddDigitalMoneyRequest
    {
        public AddDigitalMoneyRequest(PaymentCheck check, Retriever settings)
        {
            this.clientId = settings.DebitCardClientID;
            long hold = 0;
            Int64.TryParse(settings.DebitCardAgentAccountNumber, out hold);
            this.agentAccountNumber = hold;
            this.agentANI = settings.DebitCardAgentANI;
            if (check.Amount > 0)
            {
                this.amount = check.Amount ?? 0;
            }
            else if (check.UVAmount > 0)
            {
                this.amount = check.UVAmount ?? 0;
            }

            // Parsed like agentAccountNumber: a missing or non-numeric profile id is sent as 0,
            // never null, even though the property is nullable.
            long hold2 = 0;
            Int64.TryParse(settings.DebitCardAgentCardProfileId, out hold2);
            this.agentCardProfileId = hold2;
            this.accountNumber = check.PoolJuror.DebitCardID.NullSafeTrim();
            this.assignedId = check.PoolJuror.Juror.Id.ToString();
            this.firstName = check.PoolJuror.Juror.FirstName;
            this.lastName = check.PoolJuror.Juror.LastName;
            this.dateOfBirth = check.PoolJuror.Juror.DOB.GetValueOrDefault().ToString("MM/dd/yyyy");
            this.address = check.PoolJuror.Juror.Address1;
            this.city = check.PoolJuror.Juror.City;
            this.state = check.PoolJuror.Juror.State;
            this.zip = check.PoolJuror.Juror.Zip;
            if (!check.PoolJuror.Juror.TextingNumber.IsEmpty())
            {
                this.mobileNumber = check.PoolJuror.Juror.TextingNumber
                    .Replace("(", "")
                    .Replace(")", "")
                    .Replace("-", "")
                    .Replace(".", "")
                    .Replace(" ", "");
            }

            if (!check.PoolJuror.Juror.Email.IsEmpty())
            {
                this.email = check.PoolJuror.Juror.Email;
            }

            // SSN is included only when the juror has one. Otherwise the property is null and
            // omitted.
            if (!check.PoolJuror.Juror.SSN.IsEmpty())
            {
                this.ssn = check.PoolJuror.Juror.SSN;
            }

            this.description1 = settings.DebitCardDescription1;
            this.description2 = settings.DebitCardDescription2;
        }

        public string clientId { get; set; }
        public long agentAccountNumber { get; set; }
        public string agentANI { get; set; }
        public decimal amount { get; set; }
        public long? agentCardProfileId { get; set; }
        public string accountNumber { get; set; }
        public string assignedId { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string mobileNumber { get; set; }
        public string email { get; set; }
        public string ssn { get; set; }
        public string dateOfBirth { get; set; }
        public string description1 { get; set; }
        public string description2 { get; set; }
        public string address { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string zip { get; set; }
    }

    /// <summary>
    /// Digital load result. responseCode "0" means success, and accountNumber may carry a newly
    /// assigned account.
    /// </summary>
    public class AddDigitalMoneyResponse
    {
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public string accountNumber { get; set; }
        public string txnRefNumber { get; set; }
    }

    /// <summary>
    /// JSON body for the digital customer-to-agent transfer. It carries the account number, the
    /// amount from check.Amount (0 when null) and agent identifiers, with no batch id.
    /// </summary>
    public class RemoveDigitalMoneyRequest
    {
        public RemoveDigitalMoneyRequest(PaymentCheck check, Retriever settings)
        {
            this.clientId = settings.DebitCardClientID;
            long hold = 0;
            Int64.TryParse(settings.DebitCardAgentAccountNumber, out hold);
            this.agentAccountNumber = hold;
            this.agentANI = settings.DebitCardAgentANI;
            requestKey = "ACCOUNT_NUMBER";
            requestValue = check.PoolJuror.DebitCardID.NullSafeTrim();
            this.txnAmount = check.Amount ?? 0;
        }

        public string clientId { get; set; }
        public long agentAccountNumber { get; set; }
        public string agentANI { get; set; }
        public decimal txnAmount { get; set; }
        public string requestKey { get; set; }
        public string requestValue { get; set; }
    }

    /// <summary>
    /// Digital reversal result. responseCode "0" means success to DefundDebitCard, and txnRefNumber
    /// is appended to RefNumber.
    /// </summary>
    public class RemoveDigitalMoneyResponse
    {
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public string txnRefNumber { get; set; }
        public string agentAccountNumber { get; set; }
        public string requestKey { get; set; }
        public string requestValue { get; set; }
    }
}
