using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using RacoesApi;
using ValdaRio;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ValdaRio.Tests.Infra
{
    /// <summary>
    /// The program as a user starts it: the stand-in server in-process, the sign-in of Program and
    /// the main window. Documents the program opens or prints are recorded by a fake xdg-open and lp.
    /// </summary>
    public sealed class Ambiente : IDisposable
    {
        private static readonly string registroDeAbertos = Path.Combine(Path.GetTempPath(), $"valdario-abertos-{Guid.NewGuid():N}.txt");

        public Servidor Servidor { get; }
        public FPrincipal Principal { get; }

        // Closes a window no test action expected, so a test fails instead of waiting for it.
        private readonly Timer vigia = new Timer { Interval = 200 };
        private readonly List<string> inesperadas = new List<string>();

        static Ambiente()
        {
            var pasta = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), $"valdario-bin-{Guid.NewGuid():N}")).FullName;
            var script = Path.Combine(pasta, "xdg-open");
            File.WriteAllText(script, $"#!/bin/sh\necho \"$1\" >> \"{registroDeAbertos}\"\n");
            File.WriteAllText(Path.Combine(pasta, "lp"), $"#!/bin/sh\necho \"lp $1\" >> \"{registroDeAbertos}\"\n");
            System.Diagnostics.Process.Start("chmod", $"+x \"{script}\" \"{Path.Combine(pasta, "lp")}\"").WaitForExit();
            Environment.SetEnvironmentVariable("PATH", pasta + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        }

        public Ambiente(string usuario = "admin")
        {
            var ouvinte = new TcpListener(IPAddress.Loopback, 0);
            ouvinte.Start();
            var porta = ((IPEndPoint)ouvinte.LocalEndpoint).Port;
            ouvinte.Stop();
            Servidor = new Servidor(porta, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dados.json"));
            Servidor.Inicia();
            // Each run keeps the user's preferences in a folder of its own.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), $"valdario-prefs-{Guid.NewGuid():N}")).FullName);
            Program.Inicia(Servidor.Url, usuario, usuario);
            File.Delete(registroDeAbertos);
            Principal = new FPrincipal();
            Principal.Show();
            vigia.Tick += (s, e) =>
            {
                var modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (modal == null || Dialogos.Respondendo)
                    return;
                inesperadas.Add(Dialogos.Texto(modal));
                modal.Close();
            };
            vigia.Start();
        }

        /// <summary>
        /// Clicks the menu item with the title and returns the screen it opened.
        /// </summary>
        public T AbreTela<T>(string titulo) where T : Form
        {
            ClicaNoMenu(titulo);
            return Principal.MdiChildren.OfType<T>().Last();
        }

        /// <summary>
        /// Closes the screen and opens it again from the menu.
        /// </summary>
        public T ReabreTela<T>(T tela, string titulo) where T : Form
        {
            tela.Close();
            tela.Dispose();
            return AbreTela<T>(titulo);
        }

        public void ClicaNoMenu(string titulo)
        {
            itens(Principal.MainMenuStrip.Items).Single(i => i.Text == titulo).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// The files the program asked the system to open, in order; the printed ones start with "lp ".
        /// </summary>
        public List<string> ArquivosAbertos()
        {
            System.Threading.Thread.Sleep(300);
            return File.Exists(registroDeAbertos) ? File.ReadAllLines(registroDeAbertos).ToList() : new List<string>();
        }

        private static IEnumerable<ToolStripItem> itens(ToolStripItemCollection colecao) =>
            colecao.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripMenuItem m ? itens(m.DropDownItems) : Enumerable.Empty<ToolStripItem>()));

        public void Dispose()
        {
            vigia.Dispose();
            Assert.True(inesperadas.Count == 0, "Janelas inesperadas: " + string.Join(" | ", inesperadas));
            foreach (var f in Principal.MdiChildren)
                f.Dispose();
            Principal.Dispose();
            Servidor.Dispose();
        }
    }

    /// <summary>
    /// Reaches a form's private controls and handlers, as the designer wires them.
    /// </summary>
    public static class Telas
    {
        public static T Controle<T>(this object tela, string nome) where T : class
        {
            for (var t = tela.GetType(); t != null; t = t.BaseType)
            {
                var campo = t.GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (campo != null)
                    return (T)campo.GetValue(tela);
            }
            throw new ArgumentException($"{tela.GetType().Name} não tem {nome}");
        }

        public static void Aciona(this object tela, string metodo, params object[] argumentos) =>
            tela.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(tela, argumentos);

        public static void Tecla(this Form tela, Keys tecla) => tela.Aciona("view_KeyDown", tela, new KeyEventArgs(tecla));

        /// <summary>
        /// A key pressed in the control.
        /// </summary>
        public static void Pressiona(this Control controle, Keys tecla) =>
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(controle, new object[] { new KeyEventArgs(tecla) });

        public static void Clica(this Form tela, string nome)
        {
            var controle = tela.Controle<object>(nome);
            if (controle is ToolStripItem item)
                item.PerformClick();
            else
                ((Button)controle).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Selects the grid row whose bound item has the Id.
        /// </summary>
        public static void SelecionaId(this DataGridView grid, int id)
        {
            var linha = grid.Rows.Cast<DataGridViewRow>().Single(r => (int)r.DataBoundItem.GetType().GetProperty("Id").GetValue(r.DataBoundItem) == id);
            grid.CurrentCell = linha.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            linha.Selected = true;
        }

        /// <summary>
        /// Types the text into the cell, as a user edits it.
        /// </summary>
        public static void Digita(this DataGridView grid, int linha, string coluna, string texto)
        {
            grid.CurrentCell = grid.Rows[linha].Cells[coluna];
            grid.BeginEdit(true);
            grid.EditingControl.Text = texto;
            grid.EndEdit();
        }

        /// <summary>
        /// Selects what the box holds and types the text over it key by key, each at the caret.
        /// </summary>
        public static void Digita(this TextBoxBase caixa, string texto)
        {
            caixa.SelectAll();
            foreach (var letra in texto)
                caixa.SelectedText = letra.ToString();
        }

        public static List<int> Ids(this DataGridView grid) =>
            grid.Rows.Cast<DataGridViewRow>().Select(r => (int)r.DataBoundItem.GetType().GetProperty("Id").GetValue(r.DataBoundItem)).ToList();
    }
}
