// Part of the order server stand-in: the order printed as a PDF (PdfSharpCore).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using QuavaRex.DominioDto;

namespace ProServer
{
    /// <summary>
    /// Prints an order (header and one line per item) to a PDF with PdfSharpCore; answers its base64 text.
    /// PdfSharpCore's own font resolver finds the DejaVu fonts under /usr/share/fonts (Debian fonts-dejavu-core).
    /// </summary>
    public static class Impressao
    {
        const string Fonte = "DejaVu Sans";
        static readonly NumberFormatInfo Numero = new NumberFormatInfo { NumberDecimalSeparator = ",", NumberGroupSeparator = "." };

        static string N(decimal valor) => valor.ToString("N2", Numero);

        public static string Pdf(Acoes a, Secao s)
        {
            var nr = a.NrPed();
            var cab = a.Con.Linhas(s.SqlPedidos + " WHERE p.nrped = @n", ("@n", nr)).FirstOrDefault()
                ?? throw new FalhaProServer($"{s.Nome} {nr} não encontrado.");
            var itens = a.Con.Lista<ItemPedidoListaDto>(s.SqlItens, ("@n", nr));

            var doc = new PdfDocument();
            doc.Info.Title = $"{s.Nome} {nr}";
            XFont titulo = new XFont(Fonte, 14, XFontStyle.Bold), negrito = new XFont(Fonte, 9, XFontStyle.Bold), texto = new XFont(Fonte, 9);
            PdfPage pagina = null;
            XGraphics g = null;
            double y = 0;
            void Linha(XFont fonte, params (double X, string Texto)[] colunas)
            {
                if (g == null || y > pagina.Height.Point - 50)
                {
                    g?.Dispose();
                    pagina = doc.AddPage();
                    g = XGraphics.FromPdfPage(pagina);
                    y = 40;
                }
                foreach (var (x, t) in colunas)
                    g.DrawString(t ?? "", fonte, XBrushes.Black, x, y, XStringFormats.TopLeft);
                y += fonte.GetHeight() * 1.5;
            }

            var pessoa = s.Sufixo == "Cli" ? "Cliente" : "Fornecedor";
            Linha(titulo, (40, $"{s.Nome} nº {nr}"));
            Linha(texto, (40, $"Data: {cab["DtPed"]}"), (300, $"Status: {cab["NomeSta"]}"));
            Linha(texto, (40, $"{pessoa}: {cab["Cod" + s.Sufixo]} - {cab["Nome" + s.Sufixo]} ({cab["NomeFan" + s.Sufixo]})"));
            Linha(negrito, (40, $"Total: R$ {N(Convert.ToDecimal(cab["VlrLiq"]))}"));
            y += 10;
            Linha(negrito, (40, "Código"), (90, "Referência"), (170, "Produto"), (390, "Qtde"), (450, "Vlr. unit."), (510, "Total"));
            foreach (var i in itens)
                Linha(texto, (40, $"{i.CodPro}"), (90, i.RefPro), (170, i.NomePro), (390, N(i.QtPro)), (450, N(i.VlrUni)), (510, N(i.QtPro * i.VlrUni)));
            g.Dispose();

            using (var saida = new MemoryStream())
            {
                doc.Save(saida, false);
                return Convert.ToBase64String(saida.ToArray());
            }
        }
    }
}
