/*
 * Checks juror login input and returns the matched pool and panel records. ValidateLogon checks
 * the captcha when required, copies trimmed form values into a ValidateRequest and calls Validate,
 * which picks the pool path or the panel path by the OneStepSummoning setting. Both paths dispatch
 * on WebJurorValidationMethod and add error texts to the request's shared Messages list, which
 * later steps test and clear. ValidateEmail runs last.
 */
using Jury.ServiceAgent;
using Jury.Application.CRUD;
using Jury.Domain.Entities;
using System;
using System.Linq;
using System.Net.Mail;
using Jury.Web.Provider;
using System.Security.Principal;
using System.Security.Claims;

namespace Jury.Web.Models
{
	public class Logon
	{
		/// <summary>
		/// Returns an empty string when the email passes, otherwise an error text. Both addresses
		/// are normalised the same way before they are compared, and the MailAddress constructor
		/// rejects a malformed address by throwing.
		/// </summary>
		public static string ValidateEmail(Juror juror, string emailAddress, string emailAddressConfirm, bool saveOnly)
		{
			string emailErrorMessage = string.Empty;
			emailAddress = emailAddress.NullSafeTrimToUpper();
			emailAddressConfirm = emailAddressConfirm.NullSafeTrimToUpper();
			if (string.IsNullOrWhiteSpace(emailAddress))
			{
				emailErrorMessage = "Error: Invalid Email address.";
			}
			else if (emailAddress != emailAddressConfirm)
			{
				emailErrorMessage = "Error: Email address and Confirm Email address do not match.";
			}
			if (string.IsNullOrWhiteSpace(emailErrorMessage))
			{
				//additional reviews of email address.
				if (!string.IsNullOrWhiteSpace(emailAddress))
				{
					try
					{
						//force via constructor the email to be valid
						var emailchk = new MailAddress(emailAddress);
					}
					catch (Exception)
					{
						emailErrorMessage = "Error: Invalid Email address.";
					}
				}
			}
			//by default accept submitted email so long as it is validated
			if (string.IsNullOrWhiteSpace(emailErrorMessage))
			{
				// For a saved juror, saveOnly stores the address; otherwise the address must equal
				// the stored one, ignoring case. A null juror or an Id of 0 accepts the address
				// without saving it.
				if (juror?.Id > 0)
				{
					if (saveOnly)
					{
						juror.Email = emailAddress.NullSafeTrimToUpper();
						ServiceLocator.JurorService.Modify(juror);
					}
					else if (!saveOnly && !string.Equals(juror.Email, emailAddress, StringComparison.CurrentCultureIgnoreCase))
					{
						emailErrorMessage = string.Format("Email address does not match email address on file for juror.");
					}
				}
			}
			return emailErrorMessage;
		}
		public static JurorValidate Validate(ValidateRequest request)
		{
			PoolJuror poolJuror = null;
			PanelJuror panelJuror = null;
			// One-step summoning validates only against the pool juror. Otherwise the panel juror
			// is found first and its pool juror is taken from the panel's pool.
			if (JuryCache.Settings.OneStepSummoning == true)
			{
				poolJuror = ValidatePoolJuror(request);
			}
			else
			{
				panelJuror = ValidatePanelJuror(request);
				if (panelJuror != null)
				{
					poolJuror = panelJuror.Panel?.Pool?.PoolJurors.FirstOrDefault(x => x.JurorId == panelJuror.JurorId);
					if (poolJuror != null)
					{
						//clean up attachment by setting juror here.
						poolJuror.Juror = panelJuror.Juror;
					}
				}
				//This is specific for the Qestionnaire site and unresponded summons.
				if (poolJuror == null && request.OneStepForPanel == true)
				{
					// ValidatePoolJuror looks up a juror only when Messages is empty, so errors
					// left by the panel attempt would block it unless they are cleared here.
					request.Messages.Clear();
					poolJuror = ValidatePoolJuror(request);
					panelJuror = null; // set to null because this should not happened
				}
			}
			if (poolJuror == null)
			{
				//something happened with the validation
				request.Messages.Add("Error: Invalid Juror Credentials.");
				return null;
			}
			// Earlier messages are dropped once a pool juror is found.
			request.Messages.Clear();
			return new JurorValidate(poolJuror, panelJuror);
		}
		private static PoolJuror ValidatePoolJuror(ValidateRequest request)
		{
			// Each method adds an error for every bad field and then looks up a juror only when
			// Messages is empty, so any message already present also stops the lookup. Every
			// failure returns null.
			switch (JuryCache.Settings.WebJurorValidationMethod)
			{
				case JurorWebSiteValiationMethods.PoolNumber:
					if (request.PoolId < 1)
					{
						request.Messages.Add("Error: Invalid Pool Id.");
					}
					if (request.JurorNumber < 1)
					{
						request.Messages.Add("Error: Invalid Juror Number.");
					}
					if (request.Messages.Count == 0)
					{
						return PoolJurorModel.GetJurorIdByName(request.PoolId, request.JurorNumber, request.FirstName, request.LastName);
					}
					break;
				case JurorWebSiteValiationMethods.DriversLicense:
					if (string.IsNullOrWhiteSpace(request.DriversLicenseNumber))
					{
						request.Messages.Add("Error: Invalid Driver's License Number.");
					}
					else
					{
						return PoolJurorModel.GetJurorIdByDLNumber(request.DriversLicenseNumber, request.FirstName, request.LastName);
					}
					break;
				case JurorWebSiteValiationMethods.JurorNumber:
					if (request.JurorId < 1)
					{
						request.Messages.Add("Error: Invalid Juror Id.");
					}
					if (request.Messages.Count == 0)
					{
						return PoolJurorModel.GetJurorIdByName(request.JurorId, request.FirstName, request.LastName);
					}
					break;
				default:
					request.Messages.Add("Error: Invalid setting WebJurorValidationMethod.");
					break;
			}
			return null;
		}
		private static PanelJuror ValidatePanelJuror(ValidateRequest request)
		{
			// Runs the same checks as ValidatePoolJuror, with PanelId in place of PoolId, and
			// returns a panel juror through PanelJurorModel.
			switch (JuryCache.Settings.WebJurorValidationMethod)
			{
				case JurorWebSiteValiationMethods.PoolNumber:
					if (request.PanelId < 1)
					{
						request.Messages.Add("Error: Invalid Panel Id.");
					}
					if (request.JurorNumber < 1)
					{
						request.Messages.Add("Error: Invalid Juror Number.");
					}
					if (request.Messages.Count == 0)
					{
						return PanelJurorModel.GetJurorIdByName(request.PanelId, request.JurorNumber, request.FirstName, request.LastName);
					}
					break;
				case JurorWebSiteValiationMethods.DriversLicense:
					if (string.IsNullOrWhiteSpace(request.DriversLicenseNumber))
					{
						request.Messages.Add("Error: Invalid Driver's License Number.");
					}
					else
					{
						return PanelJurorModel.GetJurorIdByDLNumber(request.DriversLicenseNumber, request.FirstName, request.LastName);
					}
					break;
				case JurorWebSiteValiationMethods.JurorNumber:
					if (request.JurorId < 1)
					{
						request.Messages.Add("Error: Invalid Juror Id.");
					}
					if (request.Messages.Count == 0)
					{
						return PanelJurorModel.GetJurorIdByName(request.JurorId, request.FirstName, request.LastName);
					}
					break;
				default:
					request.Messages.Add("Error: Invalid setting WebJurorValidationMethod.");
					break;
			}
			return null;
		}
		public static ValidateResponse ValidateLogon(ValidateModel model, string ip, bool inputEmail = false)
		{
			//check recaptcha
			if(JuryCache.Settings.RecaptchaRequired)
			{
				if (ReCaptcha.Validate(model.recaptcha, ip) == false)
				{
					return new ValidateResponse(false, "Error: Invalid captcha.");
				}
			}
			// Text fields are trimmed; null values stay null.
			ValidateRequest vr = new ValidateRequest
			{
				DriversLicenseNumber = model.dlnumber?.Trim(),
				FirstName = model.firstname?.Trim(),
				LastName = model.lastname?.Trim(),
				JurorNumber = model.jurornumber,
				PoolId = model.poolid,
				PanelId = model.panelid,
				JurorId = model.jurorid,
				OneStepForPanel = model.OneStepForPanel
			};
			JurorValidate jurorValidate = Validate(vr);
			if (jurorValidate == null)
			{
				// A failed validation returns the configured message, not the texts in
				// vr.Messages.
				return new ValidateResponse(false, "Error: " + JuryCache.Settings.WebInvalidValidationMessage);
			}
			if (vr.Messages.Count > 0)
			{
				return new ValidateResponse(false, string.Join("<br />", vr.Messages));
			}
			// Example: with WebRequireEmailAddress set and inputEmail false, the email is compared
			// with the stored one. With inputEmail true and an email given, it is saved instead,
			// because inputEmail is passed as saveOnly.
			if (JuryCache.Settings.WebRequireEmailAddress || (inputEmail && !string.IsNullOrWhiteSpace(model.email)))
			{
				string emailError = ValidateEmail(jurorValidate.PoolJuror.Juror, model.email?.Trim(), model.confirmemail?.Trim(), inputEmail);
				if (!string.IsNullOrWhiteSpace(emailError))
				{
					//Still require an email address.
					return new ValidateResponse(false, emailError);
				}
			}
			return new ValidateResponse(true, null, jurorValidate);
		}
	}
}
