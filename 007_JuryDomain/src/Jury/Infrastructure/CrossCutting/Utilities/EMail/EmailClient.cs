using System.Net;
using System.Net.Mail;

namespace Jury.Infrastructure.CrossCutting.Utilities.EMail
{
    /// <summary>
    /// Sends one mail over SMTP, at once; a failure is thrown to the caller. email is one address, sent
    /// to under name, or a comma-separated list of addresses, each of which gets the mail.
    /// An empty fromEmailAddress / fromEmailName takes the sender from the settings.
    /// </summary>
    public static class EmailClient
    {
        public static void SendEmail(string email, string name, string subject, string body, SMTPSettings settings, bool isBodyHtml = false, string fromEmailAddress = "", string fromEmailName = "")
        {
            SendEmail(email, name, subject, body, null, settings, isBodyHtml, fromEmailAddress, fromEmailName);
        }

        public static void SendEmail(string email, string name, string subject, string body, Attachment[] attachments, SMTPSettings settings, bool isBodyHtml = false, string fromEmailAddress = "", string fromEmailName = "")
        {
            string fromAddress = string.IsNullOrWhiteSpace(fromEmailAddress) ? settings.FromEmailAddress : fromEmailAddress;
            string fromName = string.IsNullOrWhiteSpace(fromEmailName) ? settings.FromEmailName : fromEmailName;

            using (var message = new MailMessage { From = new MailAddress(fromAddress, fromName) })
            using (var client = settings.Port > 0 ? new SmtpClient(settings.Server, settings.Port) : new SmtpClient(settings.Server))
            {
                if (email.Contains(","))
                {
                    message.To.Add(email);
                }
                else
                {
                    message.To.Add(new MailAddress(email, name));
                }
                message.Subject = subject;
                message.Body = body;
                message.IsBodyHtml = isBodyHtml;
                if (attachments != null)
                {
                    foreach (var attachment in attachments)
                    {
                        message.Attachments.Add(attachment);
                    }
                }

                client.EnableSsl = settings.EnableSSL;
                if (!string.IsNullOrEmpty(settings.UserName))
                {
                    client.Credentials = new NetworkCredential(settings.UserName, settings.Password);
                }
                client.Send(message);
            }
        }
    }
}
