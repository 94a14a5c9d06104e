/*
 * Tests the paging of BaseDataSource through Numeros, a subclass that serves numbered strings and
 * records every page it is asked for. Carregar sets OnLoaded to release a semaphore, runs an
 * action, then waits for a given number of load notifications, up to five seconds each. The first
 * test checks that a full page leaves a null item at the end and a short page stops further
 * requests. The second test holds a page of an earlier search on two events so that a newer search
 * can finish first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using QuavaRex.Controller.DataSources;
using Xunit;

namespace QuavaRex.Tests
{
    public class PaginacaoTests
    {
        /// <summary>
        /// Serves positions pagina*ItensPorPagina onward, below Total, with an "a" prefix under
        /// filter "antiga" and "n" otherwise; page 1 at 5 per page with Total 7 gives "n5", "n6".
        /// </summary>
        class Numeros : BaseDataSource<string>
        {
            public int Total;
            public List<int> Pedidas = new List<int>();
            public ManualResetEventSlim Comecou = new ManualResetEventSlim(), Retida = new ManualResetEventSlim();

            public override IList<string> GetPage(int pagina)
            {
                // Filtro is read once, so a page blocked below keeps the prefix of the search that
                // requested it even after a newer search changes Filtro.
                var filtro = Filtro;
                Pedidas.Add(pagina);
                // Signals Comecou, then blocks until the test sets Retida, keeping this page in
                // flight.
                if (filtro == "antiga")
                {
                    Comecou.Set();
                    Retida.Wait();
                }
                return Enumerable.Range(pagina * ItensPorPagina, ItensPorPagina)
                    .Where(i => i < Total).Select(i => $"{(filtro == "antiga" ? "a" : "n")}{i}").ToList();
            }
        }

        static void Carregar(Numeros fonte, int vezes, System.Action acao)
        {
            using (var carregou = new SemaphoreSlim(0))
            {
                // A semaphore counts notifications, so several loads from one action can each be
                // awaited.
                fonte.OnLoaded = () => carregou.Release();
                acao();
                for (int i = 0; i < vezes; i++)
                    Assert.True(carregou.Wait(5000));
            }
        }

        [Fact]
        public void UmaPaginaCheiaDeixaOMarcadorEUmaCurtaEncerra()
        {
            // Seven items at five per page make the first page full, hence Count 6: five items
            // plus a null.
            var fonte = new Numeros { Total = 7, ItensPorPagina = 5 };
            // Pesquisar reports the emptied list first, then the page.
            Carregar(fonte, 2, () => fonte.Pesquisar(""));
            Assert.Equal(6, fonte.Count);
            Assert.Null(fonte[5]);

            // Asking at index 5, the null, fetches page 1 ("n5", "n6"); it is short, so no null
            // follows.
            Carregar(fonte, 1, () => fonte.CheckLoadMore(5));
            Assert.Equal(7, fonte.Count);
            Assert.Equal("n6", fonte[6]);
            Assert.Equal(new[] { 0, 1 }, fonte.Pedidas);

            // After a short page this must not request anything; the sleep gives a stray
            // background load time to show up in Pedidas.
            fonte.CheckLoadMore(6);
            Thread.Sleep(100);
            Assert.Equal(new[] { 0, 1 }, fonte.Pedidas);
        }

        [Fact]
        public void NovaPesquisaDescartaAPaginaDaAnteriorQueAindaCarrega()
        {
            var fonte = new Numeros { Total = 5, ItensPorPagina = 2 };
            fonte.Pesquisar("antiga");
            Assert.True(fonte.Comecou.Wait(5000));
            Carregar(fonte, 2, () => fonte.Pesquisar("nova"));
            fonte.Retida.Set();
            Thread.Sleep(100);
            // The held "antiga" page is released after the new search loaded and must not replace
            // "n0", "n1".
            Assert.Equal(new[] { "n0", "n1", null }, Enumerable.Range(0, fonte.Count).Select(i => fonte[i]));

            Carregar(fonte, 1, () => fonte.CheckLoadMore(2));
            Assert.Equal(new[] { "n0", "n1", "n2", "n3", null }, Enumerable.Range(0, fonte.Count).Select(i => fonte[i]));
            // Page 0 is asked twice, once per search, then page 1 once.
            Assert.Equal(new[] { 0, 0, 1 }, fonte.Pedidas);
        }
    }
}
