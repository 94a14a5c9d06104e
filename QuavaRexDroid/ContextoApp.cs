/*
 * Persists string values in the app's default shared preferences behind a key indexer. Each read,
 * write and removal fetches the preferences again, and each change is written with Commit, which
 * is synchronous.
 */
using System;
using Android.Content;
using Android.Preferences;
using QuavaRex.Common;

namespace QuavaRexDroid
{
    public class ContextoApp : IContextoApp
    {
        Context Context;

        public string this[string key]
        {
            // Returns null for a key that was never stored, which lets callers tell a missing key
            // apart from an empty value.
            get { return GetKey(key); }
            set { SetKeyValue(key, value); }
        }

        public ContextoApp(Context context)
        {
            Context = context;
        }

        private void SetKeyValue(string key, string value)
        {
            ISharedPreferences dadosPerfil = PreferenceManager.GetDefaultSharedPreferences(Context);
            ISharedPreferencesEditor editor = dadosPerfil.Edit();
            editor.PutString(key, value);
            editor.Commit();
        }

        public void RemoveKey(string key)
        {
            ISharedPreferences dadosPerfil = PreferenceManager.GetDefaultSharedPreferences(Context);
            // Skips opening an editor and committing when there is nothing to remove.
            if (!dadosPerfil.Contains(key)) return;

            ISharedPreferencesEditor editor = dadosPerfil.Edit();
            editor.Remove(key);
            editor.Commit();
        }

        private string GetKey(string key)
        {
            ISharedPreferences dadosPerfil = PreferenceManager.GetDefaultSharedPreferences(Context);
            
            if (dadosPerfil.Contains(key))
            {
                // The empty-string default is unreachable in practice, because Contains has just
                // confirmed the key.
                return dadosPerfil.GetString(key, "");
            }

            return null;
        }
    }
}
