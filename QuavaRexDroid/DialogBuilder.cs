/*
 * Builds the app's user-facing popups. The MessageBox overloads chain down to one full version
 * that shows an alert dialog. Notificacao posts a system notification that can open an activity
 * when tapped. CloseTeclado hides the soft keyboard tied to a given text field.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views.InputMethods;
using Android.Widget;
using Java.Lang;

namespace QuavaRexDroid
{
    public static class DialogBuilder
    {
        public static void CloseTeclado(Context context, EditText txt)
        {
            InputMethodManager inputManager = (InputMethodManager)context.GetSystemService(Context.InputMethodService);
            // The text field supplies the window token, so the keyboard is hidden for the window
            // that field belongs to.
            inputManager.HideSoftInputFromWindow(txt.WindowToken, HideSoftInputFlags.None);
        }

        public static void MessageBox(Context context, string message)
        {
            // Callers that give no title get the fixed app title.
            MessageBox(context, message, "ProCliente");
        }

        public static void MessageBox(Context context, string message, string title)
        {
            // Passing nulls gives a single "Ok" button with no click handler.
            MessageBox(context, message, title, null, null, null);
        }

        public static void MessageBox(Context context, string message, string title, string positiveButton, string negativeButton, System.EventHandler<DialogClickEventArgs> listener)
        {
            MessageBox(context, message, title, positiveButton, negativeButton, listener, null);
        }

        public static void MessageBox(Context context, string message, string title, string positiveButton, string negativeButton, System.EventHandler<DialogClickEventArgs> listenerPositive, System.EventHandler<DialogClickEventArgs> listenerNegative)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(context);

            builder.SetTitle(title);
            builder.SetIcon(Resource.Mipmap.app);
            // A "|" in the message marks a line break. For example, "Erro|Tente" is shown on two
            // lines.
            builder.SetMessage(message.Replace("|", "\n"));

            var positiveButtonLabel = "Ok";
            if (positiveButton != null)
                positiveButtonLabel = positiveButton;

            builder.SetPositiveButton(positiveButtonLabel, listenerPositive);

            // The negative button appears only when a label is given. Its listener may still be
            // null.
            if (negativeButton != null)
                builder.SetNegativeButton(negativeButton, listenerNegative);

            builder.Show();
        }

        public static void Notificacao(global::Android.Content.Context context, string title, string message, Intent intent)
        {

            // The channel id is required on Android 8 and later, where the notification only shows
            // if a channel with that id exists.
            var mBuilder = new NotificationCompat.Builder(context, "procliente_channel_id");
            mBuilder.SetTicker(title);
            mBuilder.SetContentTitle(title);
            mBuilder.SetContentText(message);
            mBuilder.SetSmallIcon(Resource.Mipmap.app);
            // Auto-cancel removes the notification once it is tapped.
            mBuilder.SetAutoCancel(true);

            if (intent != null)
            {
                // Request code 0 combined with UpdateCurrent makes later calls reuse the same
                // pending intent and replace its extras.
                PendingIntent pendingIntent = PendingIntent.GetActivity(context, 0, intent, PendingIntentFlags.UpdateCurrent);
                mBuilder.SetContentIntent(pendingIntent);
            }

            var notification = mBuilder.Build();

            // Turns on the default sound, vibration and lights.
            notification.Defaults = NotificationDefaults.All;

            var notificationManager = (NotificationManager)context.GetSystemService(global::Android.Content.Context.NotificationService);
            // The same id is used on every call, so a new notification replaces one still on
            // screen instead of adding another.
            notificationManager.Notify(1, notification);
        }
    }
}
