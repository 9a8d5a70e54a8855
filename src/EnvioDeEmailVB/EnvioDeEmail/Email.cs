/*
 * Builds and sends one email over SMTP from property values set beforehand. Callers fill From, the
 * recipient arrays, Subject, Body and SMTPServer, and optionally FromName and IsHtml, then call
 * SendMail. SendMail copies these values into a MailMessage and sends it synchronously through an
 * SmtpClient. Nothing is checked before SendMail runs, so bad addresses or a missing server only
 * surface as exceptions from that call.
 */
using System;
using System.Net.Mail;

namespace EnvioDeEmail
{
    public class Email
    {
        public Email()
        {
        }

        /// <summary>
        /// Each recipient list starts as six null slots, and SendMail reads at most six entries per
        /// list, so any extra entries in a longer array assigned through a setter are ignored.
        /// </summary>
        private string[] lArrTo = new string[6];
        private string[] lArrCC = new string[6];
        private string[] lArrBCC = new string[6];
        private string lStrFrom;
        private string lStrFromName;

        public string From
        {
            get
            {
                return lStrFrom;
            }
            set
            {
                lStrFrom = value;
            }
        }
        public string FromName
        {
            get
            {
                return lStrFromName;
            }
            set
            {
                lStrFromName = value;
            }
        }
        public string[] To
        {
            get
            {
                return lArrTo;
            }
            set
            {
                lArrTo = value;
            }
        }
        public string[] CC
        {
            get
            {
                return lArrCC;
            }
            set
            {
                lArrCC = value;
            }
        }
        public string[] BCC
        {
            get
            {
                return lArrBCC;
            }
            set
            {
                lArrBCC = value;
            }
        }
        private string lStrBody;
        public string Body
        {
            get
            {
                return lStrBody;
            }
            set
            {
                lStrBody = value;
            }
        }
        private string lStrSubject;
        public string Subject
        {
            get
            {
                return lStrSubject;
            }
            set
            {
                lStrSubject = value;
            }
        }
        private string lStrSMTPServer;
        public string SMTPServer
        {
            get
            {
                return lStrSMTPServer;
            }
            set
            {
                lStrSMTPServer = value;
            }
        }
        private bool _IsHtml = true;
        public object IsHtml
        {
            get
            {
                return _IsHtml;
            }
            set
            {
                // Accepts any value Convert.ToBoolean handles, such as true, 1 or the string
                // "True"; a string like "yes" throws FormatException here rather than at send
                // time.
                _IsHtml = Convert.ToBoolean(value);
            }
        }
        public void SendMail()
        {
            int i;
            using MailMessage mm = new MailMessage();
            using SmtpClient smtp = new SmtpClient();

            for (i = 0; i <= 5 && i < To.Length; i++)
            {
                if (To[i] != null && To[i] != "")
                    mm.To.Add(new MailAddress(To[i]));
                else
                    break;
            }
            for (i = 0; i <= 5 && i < CC.Length; i++)
            {
                if (CC[i] != null && CC[i] != "")
                    mm.CC.Add(new MailAddress(CC[i]));
                else
                    break;
            }
            for (i = 0; i <= 5 && i < BCC.Length; i++)
            {
                if (BCC[i] != null && BCC[i] != "")
                    mm.Bcc.Add(new MailAddress(BCC[i]));
                else
                    break;
            }
            // When FromName is null or empty, the sender's display name falls back to the From
            // address itself.
            mm.From = new MailAddress(From, FromName != null && FromName != "" ? FromName : From);
            mm.Subject = Subject;
            mm.Body = Body;
            mm.IsBodyHtml = Convert.ToBoolean(IsHtml);
            mm.Priority = MailPriority.Normal;
            smtp.Host = SMTPServer;
            // Timeout is in milliseconds, so a blocked send waits about 27.8 hours before failing.
            smtp.Timeout = 100000000;
            smtp.Send(mm);
        }
    }
}
