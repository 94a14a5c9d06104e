/*
 * Hosts two independent fragment stacks, purchases and sales, that share one content container and
 * are switched by a bottom navigation bar. The last chosen tab is stored through IContextoApp and
 * restored at startup. Back presses, the action-bar title and search text are all routed to
 * whichever Navegador is current. Each Navegador reports its fragment changes back here, but only
 * the current one may change the title.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Support.Design.Widget;
using Android.Views;
using QuavaRexDroid.Compras;
using QuavaRexDroid.Telas;
using QuavaRex.Common;
using QuavaRex.View;
using QuavaRex.IOC;
using Android.Support.V4.App;

namespace QuavaRexDroid
{
    [Activity(Label = "@string/app_name", 
        Theme = "@style/AppTheme",
        RoundIcon = "@mipmap/ic_launcher_prosystem")]
    public class MainActivity : AppCompatActivity, BottomNavigationView.IOnNavigationItemSelectedListener
    {
        private Navegador _currentNavegador;
        private Navegador vendasNavegador;
        private Navegador comprasNavegador;

        public Navegador CurrentNavegador
        {
            get => _currentNavegador;
            set
            {
                // Reassigning the same stack does nothing. Otherwise the new stack's top fragment
                // replaces whatever the shared container holds.
                if (value != _currentNavegador)
                {
                    // The field is set before opening, so CurrentFragmentChanged accepts the
                    // callback raised by OpenCurrentFragment.
                    _currentNavegador = value;
                    value.OpenCurrentFragment();
                }
            }
        }

        public override void OnBackPressed()
        {
            // The activity's default back handling runs only when no stack is current or the
            // current stack refuses to close its root fragment.
            if (CurrentNavegador == null || !CurrentNavegador.CloseCurrentFragment())
                base.OnBackPressed();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Xamarin.Essentials.Platform.Init(this, savedInstanceState);

            SetContentView(Resource.Layout.MainActivity);

            var nav = FindViewById<BottomNavigationView>(Resource.Id.bottomNavigation);
            nav.SetOnNavigationItemSelectedListener(this);

            // The stacks are built before the tab is selected below, because the selection
            // listener assigns them to CurrentNavegador.
            comprasNavegador = new Navegador(SupportFragmentManager, Resource.Id.content, false);
            comprasNavegador.OnCurrentFragmentChanged = CurrentFragmentChanged;
            comprasNavegador.AddPilha(new FragListaTelaCompra() { TelaCompraNavigation = new TelaCompraNavigationDroid(comprasNavegador) });

            vendasNavegador = new Navegador(SupportFragmentManager, Resource.Id.content, false);
            vendasNavegador.OnCurrentFragmentChanged = CurrentFragmentChanged;
            vendasNavegador.AddPilha(new FragListaTelas() { TelaNavigation = new TelaNavigationDroid(vendasNavegador) });

            var contexto = IocContainer.GetInstance<IContextoApp>();
            // The stored value is a menu item id saved as text. A missing or unparsable value
            // falls back to the sales tab.
            if (!int.TryParse(contexto["navigationitem"], out var navIndex))
            {
                navIndex = Resource.Id.navigation_vendas;
            }
            // Setting the selected item calls the listener registered above, which opens that
            // tab's stack.
            nav.SelectedItemId = navIndex;            
        }

        private void CurrentFragmentChanged(Navegador navegador, FragmentNavegador frag)
        {
            // The stack that is not shown can still report changes, and those must not overwrite
            // the visible title.
            if(navegador != CurrentNavegador)
            {
                return;
            }

            var title = frag.ObterTitulo();
            if (string.IsNullOrWhiteSpace(title))
            {
                title = Resources.GetString(QuavaRexDroid.Resource.String.AppName);
            }

            Title = title;
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.menu_main, menu);
            var searchView = (Android.Support.V7.Widget.SearchView)menu.FindItem(Resource.Id.action_search).ActionView;
            // Typing goes only to a current fragment that implements IBaseFragLista. Other screens
            // ignore it.
            searchView.QueryTextChange += (sender, e) => (CurrentNavegador?.CurrentFragment as IBaseFragLista)?.Search(e.NewText);
            return true;
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            // Lets Xamarin.Essentials finish any permission request it started.
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        public bool OnNavigationItemSelected(IMenuItem item)
        {
            var contexto = IocContainer.GetInstance<IContextoApp>();
            var navIndex = Convert.ToString(item.ItemId);
            // Writes the preference only when the tab actually changes, which avoids a synchronous
            // commit on every reselect.
            if (contexto["navigationitem"] != navIndex)
            {
                contexto["navigationitem"] = navIndex;
            }

            switch (item.ItemId)
            {
                case Resource.Id.navigation_compras:
                    CurrentNavegador = comprasNavegador;
                    return true;

                case Resource.Id.navigation_vendas:
                    CurrentNavegador = vendasNavegador;
                    return true;
            }

            // Unknown menu items are not selected.
            return false;
        }
    }
}
