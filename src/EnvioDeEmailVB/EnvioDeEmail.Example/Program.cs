// Sends one e-mail: <smtp-server> <from> <from-name> <subject> <body> <to> [<to> ...] (up to six To addresses)
using EnvioDeEmail;

// Fills one Email from the command-line arguments in fixed order and sends it once.
Email mail = new Email();
mail.SMTPServer = args[0];
mail.From = args[1];
mail.FromName = args[2];
mail.Subject = args[3];
mail.Body = args[4];
for (int i = 5; i < args.Length; i++)
{
    // Argument 5 lands in To[0], argument 6 in To[1], and so on.
    mail.To[i - 5] = args[i];
}
mail.SendMail();
