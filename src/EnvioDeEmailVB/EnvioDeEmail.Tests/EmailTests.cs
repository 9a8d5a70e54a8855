/*
 * Checks Email.SendMail against a local netDumbster SMTP server on port 25: each test fills an
 * Email, sends it, then reads back the single message the server captured. The first test covers
 * every recipient field, the From header and the HTML body; the second covers empty entries and
 * replaced settings.
 */
using System.Linq;
using netDumbster.smtp;
using Xunit;

namespace EnvioDeEmail.Tests
{
    // Both tests hold port 25, so they stay in this one class, which xunit runs one test at a time.
    public class EmailTests
    {
        /// <summary>
        /// Builds a sendable baseline with one To address; each test sets FromName itself, and
        /// IsHtml keeps its default, which the first test expects to give text/html.
        /// </summary>
        private static Email NewEmail()
        {
            Email mail = new Email();
            mail.SMTPServer = "localhost";
            mail.From = "remetente@example.com";
            mail.To[0] = "a@example.com";
            mail.Subject = "Assunto";
            mail.Body = "<p>Corpo</p>";
            return mail;
        }

        [Fact]
        public void SendMailDeliversToEveryAddress()
        {
            using SimpleSmtpServer server = SimpleSmtpServer.Start(25);
            Email mail = NewEmail();
            mail.FromName = "Remetente";
            mail.To[1] = "b@example.com";
            mail.CC[0] = "c@example.com";
            mail.BCC[0] = "d@example.com";
            mail.SendMail();

            // All four addresses travel in one message, so exactly one capture is expected.
            SmtpMessage msg = Assert.Single(server.ReceivedEmail);
            Assert.Equal(new[] { "a@example.com", "b@example.com" }, msg.ToAddresses.Select(a => a.Address));
            Assert.Equal("c@example.com", Assert.Single(msg.CcAddresses).Address);
            Assert.Equal("d@example.com", Assert.Single(msg.BccAddresses).Address);
            Assert.Equal("\"Remetente\" <remetente@example.com>", msg.Headers["From"]);
            Assert.Equal("Assunto", msg.Subject);
            Assert.Equal("<p>Corpo</p>", msg.MessageParts[0].BodyData);
            Assert.Contains("Content-Type: text/html", msg.Data);
            // The BCC recipient gets the message but must not appear in its headers.
            Assert.DoesNotContain("Bcc:", msg.Data);
        }

        [Fact]
        public void SendMailFollowsItsRules()
        {
            using SimpleSmtpServer server = SimpleSmtpServer.Start(25);
            Email mail = NewEmail();
            mail.To[1] = "";
            mail.To[2] = "b@example.com";
            mail.FromName = "";
            mail.IsHtml = false;
            mail.CC = new[] { "c@example.com" };
            mail.SendMail();

            SmtpMessage msg = Assert.Single(server.ReceivedEmail);
            Assert.Equal("a@example.com", Assert.Single(msg.ToAddresses).Address);
            Assert.Equal("c@example.com", Assert.Single(msg.CcAddresses).Address);
            Assert.Equal("\"remetente@example.com\" <remetente@example.com>", msg.Headers["From"]);
            Assert.Contains("Content-Type: text/plain", msg.Data);
        }
    }
}
