/*
 * Lists the items of an order check, coloring each row by how much of it has been checked. The
 * adapter reads expected items from Conferencia.Items and matches each one to a checked entry in
 * Conferencia.Conferidos by product code. The view holder then shows both quantities and picks the
 * row color. Clicks report the row position, not the item itself.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Util;
using QuavaRex.DominioDto;

namespace QuavaRexDroid.Telas
{
    public class ItemConferenciaPedidoAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Kept by reference, so ItemCount and binding always reflect the current contents of its
        /// Items and Conferidos lists.
        /// </summary>
        private ConferenciaPedidoDto Conferencia;
        private Action<int> ItemClick;

        public ItemConferenciaPedidoAdapter(ConferenciaPedidoDto conferencia, Action<int> itemClick)
        {
            Conferencia = conferencia;
            ItemClick = itemClick;
        }

        /// <summary>
        /// Only the expected items make up rows; checked entries with no matching item are never
        /// shown.
        /// </summary>
        public override int ItemCount => Conferencia.Items.Count;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var itemConferencia = Conferencia.Items[position];
            // Takes the first checked entry with the same CodPro. If there are duplicates, only
            // the first one counts. If there is no match, the result is null.
            var itemConferido = Conferencia.Conferidos.FirstOrDefault(p => p.CodPro == itemConferencia.CodPro);
            ((ItemConferenciaPedidoViewHolder)holder).Mostrar(itemConferencia, itemConferido);

        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context)
                .Inflate(Resource.Layout.item_conferencia_pedido, parent, false);

            return new ItemConferenciaPedidoViewHolder(view, ItemClick);
        }
    }

    public class ItemConferenciaPedidoViewHolder : RecyclerView.ViewHolder
    {
        private LinearLayout pnlItem;
        private TextView txtCodPro;
        private TextView txtRefPro;
        private TextView txtCodBar;
        private TextView txtNomePro;
        private TextView txtQtPro;
        private TextView txtQtConf;

        public ItemConferenciaPedidoViewHolder(View itemView, Action<int> itemClick) : base(itemView)
        {
            // AdapterPosition is read when the click happens, so the position stays correct after
            // rows shift.
            itemView.Click += (sender, args) => itemClick?.Invoke(AdapterPosition);

            pnlItem = itemView.FindViewById<LinearLayout>(Resource.Id.pnlItem);
            txtCodPro = itemView.FindViewById<TextView>(Resource.Id.txtCodPro);
            txtRefPro = itemView.FindViewById<TextView>(Resource.Id.txtRefPro);
            txtCodBar = itemView.FindViewById<TextView>(Resource.Id.txtCodBar);
            txtNomePro = itemView.FindViewById<TextView>(Resource.Id.txtNomePro);
            txtQtPro = itemView.FindViewById<TextView>(Resource.Id.txtQtPro);
            txtQtConf = itemView.FindViewById<TextView>(Resource.Id.txtQtConf);
        }

        public void Mostrar(ItemConferenciaPedidoDto itemConferencia, ItemConferidoDto itemConferido)
        {
            // Resets to white first because holders are reused. Without this reset, a row could
            // keep the color of an item shown earlier.
            pnlItem.SetBackgroundColor(Android.Graphics.Color.White);

            // Checked quantity at or above expected gives blue, and a partial positive quantity
            // gives gray. For example, with 10 expected, 10 or 12 gives blue, 4 gives gray, and 0
            // or no entry stays white.
            if (itemConferido != null && itemConferido.QtPro >= itemConferencia.QtPro)
            {
                pnlItem.SetBackgroundColor(Android.Graphics.Color.SkyBlue);
            }
            else if (itemConferido != null && itemConferido.QtPro > decimal.Zero)
            {
                pnlItem.SetBackgroundColor(Android.Graphics.Color.LightGray);
            }

            txtCodPro.Text = Convert.ToString(itemConferencia.CodPro);
            txtRefPro.Text = itemConferencia.Ref;
            txtCodBar.Text = itemConferencia.CodBar;
            txtNomePro.Text = itemConferencia.NomePro;
            txtQtPro.Text = Convert.ToString(itemConferencia.QtPro);
            // With no checked entry, the count shows as "0" instead of a blank.
            txtQtConf.Text = itemConferido == null ? "0" : Convert.ToString(itemConferido.QtPro);
        }
    }
}
