using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ValdaRio.Tests.Infra
{
    /// <summary>
    /// Answers the modal windows an action opens, in order, as a user would.
    /// </summary>
    public static class Dialogos
    {
        // Whether an action is running under Com, which answers the windows it opens.
        internal static bool Respondendo;

        public static void Com(Action acao, params Action<Form>[] respostas)
        {
            var fila = new Queue<Action<Form>>(respostas);
            var vistas = new HashSet<Form>();
            var respondidas = new Dictionary<Form, DateTime>();
            var erros = new List<Exception>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // A window still on top two seconds after its answer would wait for ever: it fails.
                var topo = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (topo != null && respondidas.TryGetValue(topo, out var quando) && DateTime.Now - quando > TimeSpan.FromSeconds(2))
                {
                    respondidas.Remove(topo);
                    erros.Add(new Exception("A janela ficou aberta: " + Texto(topo)));
                    topo.Close();
                    return;
                }
                var modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !vistas.Contains(f));
                if (modal == null)
                    return;
                vistas.Add(modal);
                var resposta = fila.Count > 0 ? fila.Dequeue() : null;
                // The answer runs from the window's own loop, so it may open further windows.
                modal.BeginInvoke((Action)(() =>
                {
                    try
                    {
                        if (resposta == null)
                            throw new Exception("Janela inesperada: " + Texto(modal));
                        resposta(modal);
                        respondidas[modal] = DateTime.Now;
                    }
                    catch (Exception ex)
                    {
                        erros.Add(ex);
                        if (!modal.IsDisposed)
                        {
                            // Closes even while a box of the window does not validate.
                            modal.FormClosing += (o, ev) => ev.Cancel = false;
                            modal.Close();
                        }
                    }
                }));
            };
            timer.Start();
            var anterior = Respondendo;
            Respondendo = true;
            try
            {
                acao();
            }
            finally
            {
                Respondendo = anterior;
                timer.Stop();
                timer.Dispose();
            }
            if (erros.Count > 0)
                throw new AggregateException(erros);
            Assert.True(fila.Count == 0, $"{fila.Count} janela(s) esperada(s) não abriram");
        }

        /// <summary>
        /// The message of a message box, or the title of another window.
        /// </summary>
        public static string Texto(Form janela) =>
            janela.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(janela) as string ?? janela.Text;

        /// <summary>
        /// A message box that holds the text, answered with the button.
        /// </summary>
        public static Action<Form> Mensagem(string contem, string botao = "OK") => f =>
        {
            Assert.Contains(contem, Texto(f));
            Botao(f, botao);
        };

        public static Action<Form> Sim(string contem) => Mensagem(contem, "Yes");

        /// <summary>
        /// Picks the first option that holds the text in a SelecionaItemView.
        /// </summary>
        public static Action<Form> Escolhe(string titulo, string opcao) => f =>
        {
            Assert.Equal(titulo, f.Text);
            f.Controle<TextBox>("tbLocalizar").Text = opcao;
            Botao(f, "OK");
        };

        public static void Botao(Form janela, string texto) =>
            todos(janela).OfType<Button>().First(b => b.Text == texto).PerformClick();

        private static IEnumerable<Control> todos(Control c) => c.Controls.Cast<Control>().SelectMany(f => new[] { f }.Concat(todos(f)));
    }
}
