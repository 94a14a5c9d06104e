/*
 * Keeps a back stack of fragments for one content container. The last list entry is the fragment
 * on screen. AddPilha only records a fragment, while OpenCurrentFragment shows the top with a
 * replace transaction, so a stack can be filled before it is displayed. Closing removes a fragment
 * and brings back the new top in the same transaction. Every change of the shown fragment is
 * reported through OnCurrentFragmentChanged.
 */
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using QuavaRexDroid.Compras;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuavaRexDroid
{
    public class Navegador
    {
        /// <summary>
        /// When false, the root fragment is protected from every close except a direct
        /// CloseFragment call.
        /// </summary>
        readonly bool PodeFecharPrimeiroFragment;
        readonly int IdContainer;
        readonly IList<FragmentNavegador> Pilha;
        readonly FragmentManager FragmentManager;

        public Action<Navegador, FragmentNavegador> OnCurrentFragmentChanged { get; set; }

        public Navegador(FragmentManager fragmentManager, int idContainer, bool podeFecharPrimeiroFragment)
        {
            FragmentManager = fragmentManager;
            IdContainer = idContainer;
            PodeFecharPrimeiroFragment = podeFecharPrimeiroFragment;
            Pilha = new List<FragmentNavegador>();
        }

        public FragmentNavegador CurrentFragment => Pilha.LastOrDefault();

        public void AddPilha(FragmentNavegador frag)
        {
            // Gives the fragment its stack so it can close itself.
            frag.Navegador = this;
            Pilha.Add(frag);
        }

        public void OpenFragment(FragmentNavegador frag)
        {
            AddPilha(frag);

            OpenCurrentFragment();
        }

        public FragmentNavegador OpenCurrentFragment()
        {
            var frag = CurrentFragment;
            if (frag != null)
            {
                var transaction = FragmentManager.BeginTransaction();
                // Replace rather than add, so the container holds only the current fragment.
                transaction.Replace(IdContainer, frag);
                transaction.Commit();

                OnCurrentFragmentChanged?.Invoke(this, frag);
            }

            return frag;
        }

        public void CloseAllFragments()
        {
            // Example: [A, B, C] is trimmed to [A]. A is then reopened, or closed as well if the
            // root may close.
            while (Pilha.Count > 1)
                Pilha.Remove(Pilha.Last());

            if (PodeFecharPrimeiroFragment) CloseCurrentFragment();
            else OpenCurrentFragment();
        }

        public bool CloseCurrentFragment()
        {
            // Returning false tells MainActivity to let the system handle the back press.
            if (Pilha.Count <= 1 && !PodeFecharPrimeiroFragment)
                return false;

            var frag = CurrentFragment;
            return CloseFragment(frag);
        }

        public bool CloseFragment(FragmentNavegador frag)
        {
            if (frag != null)
            {
                // The fragment can be anywhere in the stack, not only on top.
                Pilha.Remove(frag);
                var transaction = FragmentManager.BeginTransaction();

                transaction.Remove(frag);

                frag = CurrentFragment;
                // With an empty stack, the container is simply cleared and no change is reported.
                if (frag != null)
                    transaction.Replace(IdContainer, frag);

                transaction.Commit();
                if (frag != null)
                    OnCurrentFragmentChanged?.Invoke(this, frag);
                return true;
            }
            else return false;
        }
    }
}
