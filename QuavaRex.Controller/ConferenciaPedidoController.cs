/*
 * Drives the checking of an order's items. When the view is shown it loads the order's check data,
 * matches each scanned or typed code to an order line, and adds the quantity to the running
 * Conferidos list; Salvar later sends that list for the order number. Loading, checking and saving
 * each run their work inside Task.Run and report back through the view, turning errors into
 * messages. Conferencia is filled only by CarregarConferencia, so item clicks, checks and saves
 * depend on that load having succeeded first.
 */
using QuavaRex.View;
using System;
using System.Linq;
using System.Threading.Tasks;
using QuavaRex.Common;
using QuavaRex.ProServer;
using QuavaRex.DominioDto;

namespace QuavaRex.Controller
{
    public class ConferenciaPedidoController
    {
        public Action OnConferiuPedido { get; set; }

        IConferenciaPedidoView view;

        PedidoListaDto Pedido;
        /// <summary>
        /// Set from the server on load: Items holds the order lines, Codigos maps barcodes (CodBar)
        /// to products, and Conferidos accumulates the quantities checked so far.
        /// </summary>
        ConferenciaPedidoDto Conferencia;

        public ConferenciaPedidoController(ITelaNavigation telaNavigation, PedidoListaDto pedido)
        {
            view = telaNavigation.CriarConferenciaPedidoView(pedido);
            view.OnShowView = CarregarConferencia;
            view.ActionConferir = Conferir;
            view.ActionCancelar = Cancelar;
            view.ActionSalvar = Salvar;
            view.ItemClick = ItemClick;
            Pedido = pedido;
        }

        void ItemClick(int position)
        {
            view.ResetCodigo();
            // Clears the code field, then fills it with the clicked line's product code as text.
            view.ShowCodigo(Convert.ToString(Conferencia.Items[position].CodPro));
        }

        async void Cancelar()
        {
            // Awaiting a completed task keeps the method async without doing any work; the view
            // just closes.
            await Task.FromResult(0);
            view.CloseView();
        }

        async void Salvar()
        {
            view.ShowWait("Aguarde, salvando...");
            var res = await Task.Run(()=>
            {
                var result = new ResultTask<string>();
                try
                {
                    var par = new SalvarConferenciaPedidoParamDto();
                    par.NrPed = Pedido.NrPed;
                    // Only the accumulated Conferidos list is sent, together with the order
                    // number.
                    par.Conferidos = Conferencia.Conferidos;
                    new PedidoApi(UsuarioContext.TokenProServer).SalvarConferenciaPedido(par);
                    result.Sucesso("");
                }
                catch(Exception ex)
                {
                    result.Falha(ex);
                }
                return result;
            });

            if(res.IsSucesso)
            {
                view.CloseView();
                OnConferiuPedido?.Invoke();
            }
            else
            {
                view.HideWait();
                view.ShowError(res.ErrorMsg);
            }
        }

        async void Conferir(string codpro, decimal qtpro) {
            var res = await Task.Run(() => {
                var result = new ResultTask<int>();
                try
                {
                    if(string.IsNullOrWhiteSpace(codpro)) {
                        throw new Exception("Código do produto não informado");
                    }
                    if(qtpro <= decimal.Zero) {
                        throw new Exception("Quantidade não informada");
                    }

                    // A numeric code is first tried as a product code. If no line has that number,
                    // the same text is looked up as a barcode, so a numeric barcode still works.
                    ItemConferenciaPedidoDto itemConferir = null;
                    int nPro;
                    if(int.TryParse(codpro, out nPro)) {
                        itemConferir = Conferencia.Items.FirstOrDefault(p=>p.CodPro == nPro);
                    }
                    if(itemConferir == null) {
                        var bar = Conferencia.Codigos.FirstOrDefault(p=>p.CodBar == codpro);
                        if(bar != null){
                            itemConferir = Conferencia.Items.FirstOrDefault(p=>p.CodPro == bar.CodPro);
                            // Barcode quantities are converted to product units. With MultVol 1
                            // the typed quantity is divided by QtVol (6 with QtVol 12 gives 0.5);
                            // otherwise it is multiplied (2 with QtVol 12 gives 24).
                            if(bar.MultVol == 1) {
                                if(bar.QtVol == decimal.Zero) {
                                    throw new Exception("Quantidade de volumes do código de barras inválido.");
                                }
                                qtpro = qtpro / bar.QtVol;
                            }
                            else {
                                qtpro = qtpro * bar.QtVol;
                            }
                        }
                    }
                    if(itemConferir == null){
                        throw new Exception("Código não encontrado no pedido: " + codpro);
                    }
                    // Checks that run at once, such as quick scans, add to Conferidos one at a time.
                    lock (Conferencia.Conferidos) {
                        var itemConferido = Conferencia.Conferidos.FirstOrDefault(p=>p.CodPro == itemConferir.CodPro);
                        if(itemConferido == null){
                            itemConferido = new ItemConferidoDto { CodPro = itemConferir.CodPro, QtPro = decimal.Zero };
                            Conferencia.Conferidos.Add(itemConferido);
                        }
                        // The total may reach the ordered quantity but not pass it: with 10
                        // ordered and 8 checked, adding 2 succeeds and adding 3 throws. If the
                        // entry was created just above, it stays in Conferidos at zero when this
                        // throws.
                        if(itemConferir.QtPro < itemConferido.QtPro + qtpro) {
                            throw new Exception("A quantidade informada ultrapassa a quantidade do pedido!");
                        }
                        itemConferido.QtPro = itemConferido.QtPro + qtpro;
                    }
                    // The line's index in Items lets the view refresh only that row.
                    var pos = Conferencia.Items.IndexOf(itemConferir);
                    result.Sucesso(pos);
                }
                catch(Exception ex)
                {
                    result.Falha(ex);
                }
                return result;
            });
            if(res.IsSucesso){
                view.AtualizarItem(res.Tag);
                view.ResetCodigo();
            } else{
                view.ShowError(res.ErrorMsg);
            }
        }

        async void CarregarConferencia()
        {
            view.ShowWait("Aguarde, carregando conferência...");
            var res = await Task.Run(()=>
            {
                var result = new ResultTask<ConferenciaPedidoDto>();
                try
                {                    
                    var conferencia = new PedidoApi(UsuarioContext.TokenProServer).ObterConferenciaPedido(Pedido.NrPed);
                    result.Sucesso(conferencia);
                }catch(Exception ex)
                {
                    result.Falha(ex);
                }
                return result;
            });
            // The wait indicator is hidden in both outcomes. On failure Conferencia keeps its
            // previous value, which is null if no earlier load succeeded.
            view.HideWait();
            if(res.IsSucesso)
            {
                Conferencia = res.Tag;
                view.MostraConferencia(res.Tag);
            }
            else
            {
                view.ShowError(res.ErrorMsg);
            }
        }
        
    }
}
