/*
 * Translates short result codes from an address validation and change-of-address lookup into
 * readable English messages. Every method normalises its input the same way: null becomes an empty
 * string, then it is trimmed and upper-cased before an exact-match switch. Anything the switch
 * does not list falls through to a fixed fallback string, so no input causes an exception.
 * ErrorDesc reads an AddressLookupResult.AddressError instead of a plain string. It picks a
 * message group from TypeCode and then a message from DescCode. The methods are static, keep no
 * state and can be called in any order.
 */
using System;
using System.Linq;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// Stateless lookup tables exposed as static methods; there is nothing to construct or
    /// initialise before use.
    /// </summary>
    public class AddressReturnCodes
    {
        /// <summary>
        /// Maps a postal discount code to a rate label, so " 2 " trims to "2" and gives "Presort".
        /// Code "4" and any unlisted or empty value both give "Unknown", so callers cannot tell
        /// them apart from the result.
        /// </summary>
        public static string DiscountCode(string code)
        {
            // Null is turned into an empty string first, so Trim and ToUpper never run on null.
            // Upper-casing has no effect on these digit-only cases.
            switch ((code ?? "").Trim().ToUpper())
            {
                case "1" : return "Automation";
                case "2" : return "Presort";
                case "3" : return "None";
                case "4" : return "Unknown";
            }

            return "Unknown";
        }

        /// <summary>
        /// Maps a delivery status code from "2" to "8" to a sentence. "1", "9", an empty value or
        /// null all return "Unknown".
        /// </summary>
        public static string StatusCode(string code)
        {
            switch ((code ?? "").Trim().ToUpper())
            {
                case "2": return "Address not deliverable";
                case "3": return "Address may not be deliverable";
                case "4": return "Address matched and is deliverable, but is vacant";
                case "5": return "Recipient moved without providing a forwarding address";
                case "6": return "Mail being returned for non-specified reasons";
                case "7": return "Address matched and is deliverable";
                case "8": return "Address matched, COA forwarding address found";

            }

            return "Unknown";
        }

        /// <summary>
        /// Maps a change-of-address return code to its explanation. The single letter "A" also
        /// matches a lower-case "a" because the input is upper-cased. Codes below ten are accepted
        /// with or without a leading zero, so "7" and "07" give the same text. Two-digit codes such
        /// as "10" or "91" match only in exactly that form, so "010" falls through to the fallback.
        /// </summary>
        public static string NCOAReturnCode(string code)
        {
            switch ((code ?? "").Trim().ToUpper())
            {
                case "A": return "COA match was found with a forwarding address.";
                // Stacked case labels share one return, which is how the zero-padded and unpadded
                // forms map to one message.
                case "00":
                case "0": return "No COA match was found with given input name, address and matching logic.";
                case "01":
                case "1": return "Match found, but new address outside USPS delivery area - a new address cannot be provided.";
                case "02":
                case "2": return "Match found, but the new address was not provided to the USPS - a new address cannot be provided.";
                case "03":
                case "3": return "Match found, but the new address was not provided to the USPS - a new address cannot be provided.";
                case "04":
                case "4": return "A COA was found utilizing the last name and address but the input did not contain a secondary number and the COA contained a secondary number.";
                case "05":
                case "5": return "The DPBC represents more than one address - the new address cannot be provided.";
                case "06":
                case "6": return "More than one COA and the middle names or initials on the COA's are different - new address cannot be provided due to unresolved conflict.";
                case "07":
                case "7": return "More than one COA exists and the genders on the COA's are different - new address cannot be provided due to unresolved conflict.";
                case "08":
                case "8": return "More than one COA exists with differences in the new address - new address cannot be provided due to unresolved conflict.";
                case "09":
                case "9": return "Family COA with high-rise address ZIP+4 coded to building default - individual name information required for match missing or not match COA.";
                // From here on, each code has exactly one accepted spelling.
                case "10": return "Family COA with Rural Route or Highway Contract address ZIP+4 coded to a route default - individual name information required for match missing or not match COA.";
                case "11": return "Individual name information on the COA is insufficient to allow a match.";
                case "12": return "Input middle name information does not match COA middle name information. - match not allowed - new address cannot be provided.";
                case "13": return "Input gender information does not match COA gender information - match not allowed - new address cannot be provided.";
                case "14": return "Address could not be converted to a deliverable address - the new address could not be provided.";
                case "15": return "The input does not contain a first name or contains initials only - the individual name information required to make match was missing from input.";
                case "16": return "Either there is conflicting secondary information or input had secondary information and matched to a family record without secondary information.";
                case "17": return "Input name is different or not sufficient enough to produce a match.";
                case "18": return "The input record matched to a family record from a General Delivery address - this address type requires an individual name matching to obtain a match.";
                case "19": return "The new address not ZIP+4 coded or new address primary number, not DPV confirmable - the new address could not be provided.";
                case "20": return "Conflicting directions after re-chaining - multiple COA's exist but contain different new addresses.";
                case "66": return "COA is pending deletion from the master file.";
                case "91": return "Matched to an individual COA - the COA contained a secondary number and the input did not contain a secondary number - a new address is provided.";
                case "92": return "Matched to an individual COA - the input contained a secondary number and the COA did not contain a secondary number - a new address is provided.";
            }

            // Returned for every code not listed above, including an empty or null input.
            return "Unkown";
        }

        /// <summary>
        /// Recognises only two footnote codes. The comparison is case-insensitive through ToUpper,
        /// so "aa" matches "AA"; every other value gives "Unknown".
        /// </summary>
        public static string USPSFootnoteCodes(string code)
        {
            switch ((code ?? "").Trim().ToUpper())
            {
                case "AA": return "Input Address Matched to the ZIP+4 file";
                case "A1": return "Input Address Not Matched to the ZIP+4 file";
            }

            return "Unknown";
        }

        /// <summary>
        /// Maps ten two-character delivery-point validation footnotes to text, matching them
        /// case-insensitively. An input that holds several footnotes run together, such as "AABB",
        /// matches none of the cases and returns "Unknown".
        /// </summary>
        public static string DPVValidationFootnotes(string code)
        {
            switch ((code ?? "").Trim().ToUpper())
            {
                case "BB": return "Input Address Matched to DPV (all components)";
                case "CC": return "Primary number matched to DPV, but secondary number not matched";
                case "N1": return "Primary Number Matched to DPV but Address Missing Secondary Number";
                case "M1": return "Primary number missing";
                case "M3": return "Non-postal Primary number invalid";
                case "P1": return "Input Address RR or HC Box number Missing";
                case "P3": return "Address PO, RR, or HC Box number Invalid";
                case "F1": return "Input Address Matched to a Military Address";
                case "G1": return "Input Address Matched to a General Delivery Address";
                case "U1": return "Input Address Matched to a Unique ZIP Code";
            }

            return "Unknown";
        }

        /// <summary>
        /// Builds an error message in two steps: TypeCode chooses the message group and DescCode
        /// chooses the message inside it. Most messages repeat the trimmed DescCode after a group
        /// label. For example, TypeCode "1" with DescCode " 7 " gives "Authorization Code 7: This
        /// license key has expired." Each inner switch has a default that returns, so control never
        /// runs past a group into the next case.
        /// </summary>
        public static string ErrorDesc(AddressLookupResult.AddressError error)
        {
            switch ((error.TypeCode??"").Trim().ToUpper())
            {
                // This special type code passes the error's own Desc text through unchanged,
                // without any label.
                case "888999": return error.Desc;
                // An empty, null or whitespace-only TypeCode returns null rather than text, so
                // callers get no message at all in this case.
                case "": return null;
                // Group 1 covers licence and quota problems. DescCode values "0" to "8" have their
                // own text; any other value keeps the code in the message and ends in ": Unknown".
                case "1": //validate_address_type_code -- web service security
                    {
                        switch ((error.DescCode ?? "").Trim().ToUpper())
                        {
                            // The label repeats DescCode trimmed but not upper-cased, so it shows
                            // what the service sent apart from surrounding spaces.
                            case "0": return "Authorization Code " + (error.DescCode ?? "").Trim() + ": Unknown authorization error.";
                            case "1": return "Authorization Code " + (error.DescCode ?? "").Trim() + ": Please provide a valid license key for this web service.";
                            case "2": return "Authorization Code " + (error.DescCode ?? "").Trim() + ": The daily allowable number of transactions for this license key has been exceeded.";
                            case "3": return "Authorization Code " + (error.DescCode ?? "").Trim() + ": The monthly allowable number of transactions for this license key has been exceeded.";
                            case "4": return "Authorization Code " + (error.DescCode ?? "").Trim() + " The total allowable number of transactions for this license key has been exceeded.";
                            case "5": return "Authorization Code " + (error.DescCode ?? "").Trim() + ": There are not enough transactions available.Check your daily / monthly transaction limits";
                            case "6": return "Authorization Code " + (error.DescCode ?? "").Trim() + ": This license key has not yet been activated.";
                            case "7": return "Authorization Code " + (error.DescCode ?? "").Trim() + ": This license key has expired.";
                            case "8": return "Authorization Code " + (error.DescCode ?? "").Trim() + ": Your license key does not work on this service.";
                            default: return "Authorization Code " + (error.DescCode ?? "").Trim() + ": Unknown";
                        }
                    }

                // Group 2 covers missing or badly formed request fields. It has no "0" case, so
                // DescCode "0" ends in the Unknown default.
                case "2": //validate_address_type_code -- input security
                    {
                        switch ((error.DescCode ?? "").Trim().ToUpper())
                        {
                            case "1": return "User Input Code " + (error.DescCode ?? "").Trim() + ": You must input a license key in the LicenseKey field.";
                            case "2": return "User Input Code " + (error.DescCode ?? "").Trim() + ": You must input a job number.";
                            case "3": return "User Input Code " + (error.DescCode ?? "").Trim() + ": You must input an address.";
                            case "4": return "User Input Code " + (error.DescCode ?? "").Trim() + ": You must input either a Zip code or City, State.";
                            case "5": return "User Input Code " + (error.DescCode ?? "").Trim() + ": Invalid format for JobId. Must be alphanumeric with no spaces and excluding special characters.";
                            case "6": return "User Input Code " + (error.DescCode ?? "").Trim() + ": You must input a Name.";
                            default: return "User Input Code " + (error.DescCode ?? "").Trim() + ": Unknown";
                        }
                    }

                // Group 3 has only one known code; every other DescCode still returns a labelled
                // "Unknown" message.
                case "3": //validate_address_type_code -- service wide code
                    {
                        switch ((error.DescCode ?? "").Trim().ToUpper())
                        {
                            case "1": return "Service Objects Fatal Code " + (error.DescCode ?? "").Trim() + ": Unhandled error.  Please contact Service Objects.";
                            default: return "Service Objects Fatal Code " + (error.DescCode ?? "").Trim() + ": Unknown";
                        }
                    }

                // Group 4 covers job and address-matching outcomes. The "10" case must match
                // exactly, so "010" goes to the default.
                case "4": //validate_address_type_code -- domain specific code
                    {
                        switch ((error.DescCode ?? "").Trim().ToUpper())
                        {
                            case "1": return "Domain Specific Code " + (error.DescCode ?? "").Trim() + ": The job does not exist. Please try again with a different job id.";
                            case "2": return "Domain Specific Code " + (error.DescCode ?? "").Trim() + ": The job can no longer be used. Please try again with a new job id.";
                            case "3": return "Domain Specific Code " + (error.DescCode ?? "").Trim() + ": Please try again with at least 100 unique and valid addresses.";
                            case "4": return "Domain Specific Code " + (error.DescCode ?? "").Trim() + ": Please try again. If the issue persists then please contact technical support.";
                            case "5": return "Domain Specific Code " + (error.DescCode ?? "").Trim() + ": Indicates that the street name was not found for the general area (city/state or zip).";
                            case "6": return "Domain Specific Code " + (error.DescCode ?? "").Trim() + ": Indicates that a reliable address candidate was not found. Portions of the address may be incorrect or it may be too ambiguous to return a reliable candidate.";
                            case "7": return "Domain Specific Code " + (error.DescCode ?? "").Trim() + ": The address is invalid. The street and area appear to be correct but the number is wrong.";
                            case "8": return "Domain Specific Code " + (error.DescCode ?? "").Trim() + ": Indicates that multiple candidates were found that are equally likely given the input.";
                            case "9": return "Domain Specific Code " + (error.DescCode ?? "").Trim() + ": Indicates that a reliable address candidate was not found. Portions of the address may be missing or incorrect.";
                            case "10": return "Domain Specific Code " + (error.DescCode ?? "").Trim() + ": Returned for a specific type of address case known as a false positive.";

                            //NCOA
                            case "11": return "Domain Specific Code " + (error.DescCode ?? "").Trim() + ": Please try again with no more than 500 addresses in a single request.";
                            // Codes 11 to 15 belong to the change-of-address job path grouped
                            // under the comment above, and still use the same label and format.
                            case "12": return "Domain Specific Code " + (error.DescCode ?? "").Trim() + ": Please contact Service Objects and complete a USPS NCOA Processing Acknowledgement Form (PAF) to register your license key with the service.";
                            case "13": return "Domain Specific Code " + (error.DescCode ?? "").Trim() + ": USPS releases new NCOALink data every week and requires that we use the newest data, so we must close all jobs using the older dataset.";
                            case "14": return "Domain Specific Code " + (error.DescCode ?? "").Trim() + ": Your USPS NCOA Processing Acknowledgement Form (PAF) has expired. Please contact Service Objects to renew and continue using the service.";
                            case "15": return "Domain Specific Code " + (error.DescCode ?? "").Trim() + ": There was a problem creating the new job. Please contact Service Objects and notify technical support of the error.";

                            default: return "Domain Specific Code " + (error.DescCode ?? "").Trim() + ": Unknown";
                        }
                    }
            }

            // Reached only when TypeCode is non-empty and not one of the listed groups. For
            // example, TypeCode " 5 " gives "Unknown Error Type Code: 5".
            return "Unknown Error Type Code: " + (error.TypeCode ?? "").Trim();
        }

    }
}
