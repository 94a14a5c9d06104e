// Part of the order server stand-in: the module/action pairs of the app's client, done on the database.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Newtonsoft.Json;
using QuavaRex.DominioDto;
using QuavaRex.ProServer;

namespace ProServer
{
    /// <summary>
    /// An expected refusal: its message goes back to the app as the reply with Status false.
    /// </summary>
    public class FalhaProServer : Exception
    {
        public FalhaProServer(string mensagem) : base(mensagem) { }
    }

    /// <summary>
    /// Tables and names of one section, Vendas or Compras, which otherwise share their actions.
    /// Columns map to the DTOs by name, case-insensitively.
    /// </summary>
    public class Secao
    {
        public string Tela, Pedido, Pessoa, Sufixo, Nome;
        public string Item => "item_" + Pedido;
        public string Historico => "historico_" + Pedido;

        public static readonly Secao Vendas = new Secao { Tela = "V", Pedido = "pedido", Pessoa = "cliente", Sufixo = "Cli", Nome = "Pedido de venda" };
        public static readonly Secao Compras = new Secao { Tela = "C", Pedido = "pedido_compra", Pessoa = "fornecedor", Sufixo = "For", Nome = "Pedido de compra" };

        /// <summary>Orders with client or supplier, status and total; the caller adds WHERE.</summary>
        public string SqlPedidos => $@"SELECT p.nrped, p.dtped, p.cod{Sufixo}, x.nome AS Nome{Sufixo}, x.nomefan AS NomeFan{Sufixo},
            p.codsta, st.nome AS NomeSta, (SELECT ROUND(COALESCE(SUM(i.vlruni * i.qtpro), 0), 2) FROM {Item} i
            WHERE i.nrped = p.nrped) AS VlrLiq FROM {Pedido} p JOIN {Pessoa} x ON x.codigo = p.cod{Sufixo} JOIN status st ON st.codigo = p.codsta";

        public string SqlItens => $@"SELECT i.codpro, pr.nome AS NomePro, pr.ref AS RefPro, i.vlruni, i.qtpro
            FROM {Item} i JOIN produto pr ON pr.codigo = i.codpro WHERE i.nrped = @n ORDER BY i.seq";

        public string SqlHistorico => $@"SELECT h.data, h.hora, h.login AS LoginUsu, COALESCE(a.nome, '') AS NomeStaAnt,
            COALESCE(n.nome, '') AS NomeStaNov, h.obs FROM {Historico} h LEFT JOIN status a ON a.codigo = h.codstaant
            LEFT JOIN status n ON n.codigo = h.codstanov";
    }

    /// <summary>
    /// One request being served, on its own connection: the module/action pairs that the app's client sends.
    /// </summary>
    public class Acoes
    {
        static readonly Secao V = Secao.Vendas, C = Secao.Compras;
        static readonly Dictionary<string, Func<Acoes, object>> mapa = new(StringComparer.OrdinalIgnoreCase)
        {
            ["usuario/login"] = a => a.Login(),
            ["cadastro/listartelaaltstatus"] = a => a.Telas(V),
            ["cadastro/listartelacompraaltstatus"] = a => a.Telas(C),
            ["cadastro/listaropcoesdatelaaltstatus"] = a => a.Opcoes<OpcaoTelaAltStatusDto>(V),
            ["cadastro/listaropcoesdatelacompraaltstatus"] = a => a.Opcoes<OpcaoTelaAltStatusCompraDto>(C),
            ["pedidos/listarpedidosdatela"] = a => a.Pedidos<PedidoListaDto>(V),
            ["pedidocompra/listarpedidocompradatela"] = a => a.Pedidos<PedidoCompraListaDto>(C),
            ["pedidos/listaritensdopedido"] = a => a.Itens<ItemPedidoListaDto>(V),
            ["pedidocompra/listaritensdopedidocompra"] = a => a.Itens<ItemPedidoCompraListaDto>(C),
            ["pedidos/listarhistoricostatusdopedido"] = a => a.Historico(V),
            ["pedidocompra/listarhistoricostatusdopedidocompra"] = a => a.Historico(C),
            ["pedidos/alterarstatuspedido"] = a => a.AlterarStatus(V),
            ["pedidocompra/alterarstatuspedidocompra"] = a => a.AlterarStatus(C),
            ["pedidos/obterpedidoparaconferencia"] = a => a.ObterConferencia(),
            ["pedidos/salvarconferenciapedido"] = a => a.SalvarConferencia(),
            ["pedidos/obterimpressaopedidopdf"] = a => Impressao.Pdf(a, V),
            ["pedidocompra/obterimpressaopedidocomprapdf"] = a => Impressao.Pdf(a, C),
            ["sql/selectrecords"] = a => a.Select(),
        };

        string arquivoBanco, dados, chave, login;
        public SqliteConnection Con;

        /// <summary>Serves one request: its Retorno text, or a <see cref="FalhaProServer"/>.</summary>
        public static string Executar(string arquivoBanco, RequestApi req)
        {
            var a = new Acoes { arquivoBanco = arquivoBanco, dados = req.Dados, chave = $"{req.Modulo}/{req.Acao}" };
            if (!mapa.TryGetValue(a.chave, out var acao))
                throw new FalhaProServer($"Ação não suportada: {a.chave}.");
            using (a.Con = Banco.Abrir(arquivoBanco))
            {
                if (acao != mapa["usuario/login"])
                    a.login = a.Con.Escalar("SELECT u.login FROM sessao s JOIN usuario u ON u.codigo = s.codusu WHERE s.token = @t",
                        ("@t", req.Token)) as string ?? throw new FalhaProServer("Token inválido, faça o acesso novamente.");
                var retorno = acao(a);
                return retorno as string ?? JsonConvert.SerializeObject(retorno);
            }
        }

        T Ler<T>()
        {
            if (string.IsNullOrWhiteSpace(dados))
                throw new FalhaProServer($"Dados não informados para {chave}.");
            try { return JsonConvert.DeserializeObject<T>(dados); }
            catch (JsonException) { throw new FalhaProServer($"Dados inválidos para {chave}."); }
        }

        public int NrPed() => int.TryParse(dados?.Trim(), out var nr) ? nr : throw new FalhaProServer($"Número do pedido inválido: '{dados}'.");

        /// <summary>Page <c>Pagina</c> (from 0) of <c>Max</c> rows; Max 0 or less is every row.</summary>
        List<T> Pagina<T>(string sql, ListaPagedParamDto p, params (string, object)[] valores)
        {
            var max = p.Max > 0 ? p.Max : -1;
            return Con.Lista<T>(sql + " LIMIT @max OFFSET @off", valores.Append(("@max", max))
                .Append(("@off", Math.Max(p.Pagina, 0) * Math.Max(max, 0))).ToArray());
        }

        object Login()
        {
            var dto = Ler<LoginDto>();
            var u = Con.Linhas("SELECT codigo, codfun, nome, senha FROM usuario WHERE login = @l", ("@l", dto.Usuario?.Trim())).FirstOrDefault()
                ?? throw new FalhaProServer("Usuário não encontrado: verifique o login.");
            if ((string)u["senha"] != dto.Senha)
                throw new FalhaProServer("Senha inválida.");
            var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(16));
            Con.Executar("INSERT INTO sessao (token, codusu, inicio) VALUES (@t, @u, @i)", ("@t", token), ("@u", u["codigo"]), ("@i", DateTime.Now.ToString("s")));
            return new UsuarioDto { Codigo = Convert.ToInt32(u["codigo"]), CodFun = Convert.ToInt32(u["codfun"]), Nome = (string)u["nome"], Token = token };
        }

        object Telas(Secao s)
        {
            var p = Ler<ListaPagedParamDto>();
            return Pagina<TelaAltStatusDto>("SELECT codigo, titulo FROM tela WHERE secao = @s AND contem(titulo, @f) ORDER BY codigo",
                p, ("@s", s.Tela), ("@f", p.Filtro));
        }

        FiltroListaPedidosDaTelaDto LerTela(Secao s)
        {
            var p = Ler<FiltroListaPedidosDaTelaDto>();
            if (Con.Escalar("SELECT 1 FROM tela WHERE codigo = @t AND secao = @s", ("@t", p.CodTel), ("@s", s.Tela)) == null)
                throw new FalhaProServer($"Tela {p.CodTel} não encontrada.");
            return p;
        }

        /// <summary>The order's current status code, or a refusal naming the unknown order.</summary>
        public long ExigirPedido(Secao s, int nrPed) => Con.Escalar($"SELECT codsta FROM {s.Pedido} WHERE nrped = @n", ("@n", nrPed)) as long?
            ?? throw new FalhaProServer($"{s.Nome} {nrPed} não encontrado.");

        object Opcoes<T>(Secao s)
        {
            var p = LerTela(s);
            return Pagina<T>("SELECT codigo, nome, tipo AS TipoOpcao, COALESCE(codsta, 0) AS CodSta FROM opcao_tela WHERE codtel = @t ORDER BY codigo",
                p, ("@t", p.CodTel));
        }

        object Pedidos<T>(Secao s)
        {
            var p = LerTela(s);
            return Pagina<T>(s.SqlPedidos + " WHERE p.codsta IN (SELECT codsta FROM tela_status WHERE codtel = @t) ORDER BY p.nrped",
                p, ("@t", p.CodTel));
        }

        object Itens<T>(Secao s)
        {
            var p = Ler<FiltroListaNrPedDto>();
            ExigirPedido(s, p.NrPed);
            return Pagina<T>(s.SqlItens, p, ("@n", p.NrPed));
        }

        object Historico(Secao s)
        {
            var p = Ler<FiltroListaNrPedDto>();
            ExigirPedido(s, p.NrPed);
            return Pagina<HistoricoStatusPedidoDto>(s.SqlHistorico + " WHERE h.nrped = @n ORDER BY h.id", p, ("@n", p.NrPed));
        }

        object AlterarStatus(Secao s)
        {
            var p = Ler<AlterarStatusPedidoParamDto>();
            var atual = ExigirPedido(s, p.NrPed);
            if (Con.Escalar("SELECT 1 FROM status WHERE codigo = @c", ("@c", p.CodStaNov)) == null)
                throw new FalhaProServer($"Status {p.CodStaNov} não encontrado.");
            var agora = DateTime.Now;
            using var tr = Con.BeginTransaction();
            Con.Executar($"UPDATE {s.Pedido} SET codsta = @c WHERE nrped = @n", ("@c", p.CodStaNov), ("@n", p.NrPed));
            Con.Executar($"INSERT INTO {s.Historico} (nrped, data, hora, login, codstaant, codstanov, obs) VALUES (@n, @d, @h, @l, @a, @c, @o)",
                ("@n", p.NrPed), ("@d", agora.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture)), ("@h", agora.ToString("HH:mm:ss")),
                ("@l", login), ("@a", atual), ("@c", p.CodStaNov), ("@o", p.Obs));
            tr.Commit();
            return Con.Lista<HistoricoStatusPedidoDto>(s.SqlHistorico + " WHERE h.id = last_insert_rowid()").Single();
        }

        List<ItemConferidoDto> Conferidos(int nrPed) =>
            Con.Lista<ItemConferidoDto>("SELECT codpro, qtpro FROM conferencia_pedido WHERE nrped = @n ORDER BY codpro", ("@n", nrPed));

        object ObterConferencia()
        {
            var nr = NrPed();
            ExigirPedido(V, nr);
            return new ConferenciaPedidoDto
            {
                NrPed = nr,
                Items = Con.Lista<ItemConferenciaPedidoDto>(@"SELECT i.codpro, (SELECT MIN(codbar) FROM codigo_barras b WHERE b.codpro = i.codpro) AS CodBar,
                    pr.ref, pr.reffab, pr.nome AS NomePro, i.qtpro, pr.und FROM item_pedido i JOIN produto pr ON pr.codigo = i.codpro
                    WHERE i.nrped = @n ORDER BY i.seq", ("@n", nr)),
                Conferidos = Conferidos(nr),
                Codigos = Con.Lista<CodigoBarrasDto>(@"SELECT codpro, codbar, qtvol, multvol FROM codigo_barras
                    WHERE codpro IN (SELECT codpro FROM item_pedido WHERE nrped = @n) ORDER BY codpro, codbar", ("@n", nr)),
            };
        }

        object SalvarConferencia()
        {
            var p = Ler<SalvarConferenciaPedidoParamDto>();
            ExigirPedido(V, p.NrPed);
            using var tr = Con.BeginTransaction();
            Con.Executar("DELETE FROM conferencia_pedido WHERE nrped = @n", ("@n", p.NrPed));
            foreach (var item in p.Conferidos ?? new List<ItemConferidoDto>())
            {
                if (Con.Escalar("SELECT 1 FROM item_pedido WHERE nrped = @n AND codpro = @p", ("@n", p.NrPed), ("@p", item.CodPro)) == null)
                    throw new FalhaProServer($"O produto {item.CodPro} não pertence ao pedido {p.NrPed}.");
                Con.Executar(@"INSERT INTO conferencia_pedido (nrped, codpro, qtpro) VALUES (@n, @p, @q)
                    ON CONFLICT (nrped, codpro) DO UPDATE SET qtpro = qtpro + excluded.qtpro", ("@n", p.NrPed), ("@p", item.CodPro), ("@q", item.QtPro));
            }
            tr.Commit();
            return Conferidos(p.NrPed);
        }

        object Select()
        {
            var sql = (dados ?? "").Trim().TrimEnd(';').Trim();
            if (!Regex.IsMatch(sql, @"^select\s", RegexOptions.IgnoreCase) || sql.Contains(';'))
                throw new FalhaProServer("Somente uma única instrução SELECT é aceita.");
            try
            {
                using var leitura = Banco.Abrir(arquivoBanco, somenteLeitura: true);
                return leitura.Linhas(sql);
            }
            catch (SqliteException ex)
            {
                throw new FalhaProServer("Erro ao executar o SELECT: " + ex.Message);
            }
        }
    }
}
