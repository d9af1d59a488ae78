using System.Collections.Generic;
using Android.Content;
using Android.Text;
using XLabs.Platform;
using XLabs.Platform.Services.Email;

namespace MibeNor.Droid
{
    /// <summary>
    /// Droid Email service.
    /// </summary>
    /// <seealso cref="XLabs.Platform.Services.Email.IEmailService" />
    class EmailService : IEmailService
    {
        /// <summary>
        /// Gets a value indicating whether this instance can send.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can send; otherwise, <c>false</c>.
        /// </value>
        public bool CanSend => true;

        /// <summary>
        /// Shows the draft.
        /// </summary>
        /// <param name="subject">The subject.</param>
        /// <param name="body">The body.</param>
        /// <param name="html">if set to <c>true</c> [HTML].</param>
        /// <param name="to">To.</param>
        /// <param name="attachments">The attachments.</param>
        public void ShowDraft(string subject, string body, bool html, string to, IEnumerable<string> attachments = null)
        {
            // ActionSendMultiple is used with or without attachments, and the type sets HTML or
            // plain text.
            var intent = new Intent(Intent.ActionSendMultiple);
            intent.SetType(html ? @"text/html" : @"text/plain");
            // A null "to" gives a one-element array holding null.
            intent.PutExtra(Intent.ExtraEmail, new[] { to });
            intent.PutExtra(Intent.ExtraSubject, subject ?? string.Empty);

            // An HTML body is converted with Html.FromHtml, as in the other overload.
            if (html)
                intent.PutExtra(Intent.ExtraText, Html.FromHtml(body ?? string.Empty));
            else
                intent.PutExtra(Intent.ExtraText, body ?? string.Empty);

            // Unlike the other overload, attachments are passed on even when null.
            intent.AddAttachments(attachments);
            // Starts the intent directly with no app chooser; the method name alone does not show
            // which context StartActivity uses.
            this.StartActivity(intent);
        }

        /// <summary>
        /// Shows the draft.
        /// </summary>
        /// <param name="subject">The subject.</param>
        /// <param name="body">The body.</param>
        /// <param name="html">if set to <c>true</c> [HTML].</param>
        /// <param name="to">To.</param>
        /// <param name="cc">The cc.</param>
        /// <param name="bcc">The BCC.</param>
        /// <param name="attachments">The attachments.</param>
        public void ShowDraft(string subject, string body, bool html, string[] to, string[] cc, string[] bcc, IEnumerable<string> attachments = null)
        {
            var intent = new Intent(Intent.ActionSendMultiple);
            intent.SetType(html ? @"text/html" : @"text/plain");
            intent.PutExtra(Intent.ExtraEmail, to);
            intent.PutExtra(Intent.ExtraCc, cc);
            intent.PutExtra(Intent.ExtraBcc, bcc);
            intent.PutExtra(Intent.ExtraSubject, subject ?? string.Empty);

            if (html)
                intent.PutExtra(Intent.ExtraText, Html.FromHtml(body));
            else
                intent.PutExtra(Intent.ExtraText, body ?? string.Empty);

            if (attachments != null)
                intent.AddAttachments(attachments);

            this.StartActivity(intent);
        }
    }

}
