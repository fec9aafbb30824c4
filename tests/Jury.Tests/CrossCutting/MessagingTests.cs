using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Jury.Infrastructure.CrossCutting.Utilities.Password;
using Jury.Infrastructure.CrossCutting.Utilities.Texting;
using Xunit;

namespace Jury.Tests.CrossCutting
{
    public class MessagingTests
    {
        [Theory]
        [InlineData("", "/2010-04-01/Accounts/AC100/Messages.json")]
        [InlineData("AC200", "/2010-04-01/Accounts/AC200/Messages.json")]
        public void SendText_posts_the_message_under_the_account_and_returns_its_sid(string subAccount, string path)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:18391/");
            listener.Start();
            try
            {
                string request = null;
                var standIn = Task.Run(() =>
                {
                    var context = listener.GetContext();
                    request = context.Request.Url.AbsolutePath + " " + new StreamReader(context.Request.InputStream).ReadToEnd();
                    var reply = Encoding.UTF8.GetBytes("{\"sid\":\"SM42\",\"status\":\"queued\"}");
                    context.Response.StatusCode = 201;
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                });

                Texting.ApiBaseAddress = "http://127.0.0.1:18391/";
                Texting.Init("AC100", "token", subAccount, "+15550001111");
                var sid = Texting.SendText("+15552223333", "Report Monday");
                standIn.Wait(5000);

                Assert.Equal("SM42", sid);
                Assert.Equal(path + " To=%2B15552223333&From=%2B15550001111&Body=Report+Monday", request);
            }
            finally
            {
                listener.Close();
            }
        }

        [Theory]
        [InlineData("s3cret!", true)]
        [InlineData("S3cret!", false)]
        [InlineData("", false)]
        public void ValidatePassword_accepts_only_the_password_of_the_salted_hash(string password, bool valid)
        {
            var salt = new byte[24];
            new Random(7).NextBytes(salt);
            var hash = new Rfc2898DeriveBytes("s3cret!", salt, 1000).GetBytes(24);
            var stored = "1000:" + Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(hash);

            Assert.Equal(valid, PasswordHash.ValidatePassword(password, stored));
        }
    }
}
