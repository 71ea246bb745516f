using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using AlbeRix.GuiTier;
using SellaTo.Engine;
using SellaTo.Info.Data;
using SellaTo.LogicTier;
using SellaTo.Output.Pdf;
using SellaTo.Settings;
using SellaTo.Utils;
using SellaTo.Utils.Datetime.Calendar;
using SellaTo.Utils.Formatters;
using Xunit;

namespace Tests.Publication
{
    /// <summary>
    /// A chronology of two columns, a selection and all events, published as the main window does
    /// it: the publication dialog's Next calls the engine, whose request opens the generator
    /// dialog. The test plays the main window's part of handling the request.
    /// </summary>
    [Collection("WinForms")]
    public class PublicationTests : Core.KbTestBase
    {
        static PublicationTests()
        {
            UserData.LoadSettings();
        }

        static VagueLocalJulianSecondInterval Year(long year)
        {
            var moment = CalendarTransposition.GetVagueLocalJulianSecondForHighMagnitude(year, null, DateTimeMagnitude.Year, CalendarPartition.Gregorian);
            return new VagueLocalJulianSecondInterval(moment, moment);
        }

        /// <summary>
        /// Three events in the test's knowledge base, inserted out of order; the selection holds
        /// the first and the last, the German one is only in "All events".
        /// </summary>
        SolteniaEngine NewChronology()
        {
            var engine = this.Engine;
            var ww1 = this.AddEvent("Outbreak of the First World War", Year(1914));
            this.AddEvent("Kolumbus erreicht Amerika", Year(1492), Language.German);
            var marathon = this.AddEvent("Greeks & Persians at Marathon", Year(-490));
            var selection = engine.TryInsertSelection(new SelectionCoreData("Turning points"));
            engine.AddToSelection(selection, new[] { ww1, marathon });
            var chronology = engine.InsertChronology(new ChronologyData(Language.English, "Chronology", "Three events"));
            engine.InsertChronologyColumn(chronology, new ChronologyColumnData(selection, "Turning points", false, false));
            engine.InsertChronologyColumn(chronology, new ChronologyColumnData(null, "All events", false, false));
            return engine;
        }

        /// <summary>
        /// Shows the dialog modally and clicks its Next button. A watchdog closes every open form
        /// after five minutes, so that a stray message box cannot hang the run.
        /// </summary>
        static void ClickNext(Form publicationDlg)
        {
            var watchdog = new System.Windows.Forms.Timer { Interval = 300000 };
            watchdog.Tick += (s, e) =>
            {
                watchdog.Stop();
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    form.Close();
            };
            watchdog.Start();
            publicationDlg.Shown += (s, e) => ((Button)publicationDlg.Controls.Find("OkBtn", true)[0]).PerformClick();
            publicationDlg.ShowDialog();
            watchdog.Dispose();
        }

        /// <summary>
        /// Posts to the thread of the given form. Mono's WindowsFormsSynchronizationContext posts
        /// to the thread that made the process's first control, which in a test run may be
        /// another test's thread.
        /// </summary>
        sealed class FormSynchronizationContext : SynchronizationContext
        {
            private readonly Control form;

            public FormSynchronizationContext(Control form)
            {
                this.form = form;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                form.BeginInvoke(d, state);
            }
        }

        static string[] NewFiles(string pattern, Action action)
        {
            var before = Directory.GetFiles(UserData.TempPath, pattern);
            action();
            return Directory.GetFiles(UserData.TempPath, pattern).Except(before).ToArray();
        }

        [Fact]
        public void HtmlPageListsTheEventsOfEachColumnInOrderWithTheirDates()
        {
            var engine = NewChronology();
            DateTimeFormatter formatter = null;
            engine.GenerateHtmlRequest += (s, e) =>
            {
                formatter = e.HtmlOutputModel.DateTimeFormatter;
                using (var generatorDlg = new HtmlGeneratorDlg(e.HtmlOutputModel))
                {
                    // Subscribed after the dialog's own handler, which renders and writes the page.
                    generatorDlg.Shown += (s2, e2) => generatorDlg.BeginInvoke(new Action(generatorDlg.Close));
                    generatorDlg.ShowDialog();
                }
            };

            string[] pages = NewFiles("*.html", () => ClickNext(new HtmlPublicationDlg(engine, engine.GetActiveChronologyOutline())));

            string page = Regex.Replace(File.ReadAllText(Assert.Single(pages)), " style='[^']*'", "");
            Assert.Contains("<meta charset=\"utf-8\">", page);
            Assert.Contains("<h1>Three events</h1>", page);
            Assert.Contains(
                "<tr><th></th><th>Turning points</th><th>All events</th></tr>\n" +
                $"<tr><td><p>{formatter.PeriodStr(Year(-490))}</p></td><td><p>Greeks &amp; Persians at Marathon</p></td><td><p>Greeks &amp; Persians at Marathon</p></td></tr>\n" +
                $"<tr><td><p>{formatter.PeriodStr(Year(1492))}</p></td><td></td><td><p>Kolumbus erreicht Amerika</p></td></tr>\n" +
                $"<tr><td><p>{formatter.PeriodStr(Year(1914))}</p></td><td><p>Outbreak of the First World War</p></td><td><p>Outbreak of the First World War</p></td></tr>\n",
                page);
            Assert.Contains("Generated with Soltenia", page);
        }

        [Fact]
        public void LualatexTurnsTheChronologyIntoAPdf()
        {
            UserData.LualatexPath = Environment.GetEnvironmentVariable("PATH").Split(Path.PathSeparator)
                .Select(dir => Path.Combine(dir, "lualatex")).First(File.Exists);
            var engine = NewChronology();
            string result = null, output = null;
            engine.GeneratePdfRequest += (s, e) =>
            {
                using (var generatorDlg = new PdfGeneratorDlg(e.PdfOutputModel))
                {
                    // The dialog runs lualatex through GuiProcessWrapper; its events arrive in
                    // this modal loop. Shows the result label once the process has exited.
                    var resultLabel = generatorDlg.Controls.Find("resultLabel", true)[0];
                    var poll = new System.Windows.Forms.Timer { Interval = 200 };
                    poll.Tick += (s2, e2) =>
                    {
                        if (!resultLabel.Visible)
                            return;
                        poll.Stop();
                        result = resultLabel.Text;
                        output = generatorDlg.Controls.Find("stdOutTextBox", true)[0].Text;
                        generatorDlg.Close();
                    };
                    generatorDlg.Shown += (s2, e2) => poll.Start();
                    var previous = SynchronizationContext.Current;
                    generatorDlg.Load += (s2, e2) => SynchronizationContext.SetSynchronizationContext(new FormSynchronizationContext(generatorDlg));
                    generatorDlg.ShowDialog();
                    SynchronizationContext.SetSynchronizationContext(previous);
                    poll.Dispose();
                }
            };

            string[] sources = NewFiles("*.tex", () => ClickNext(new PdfPublicationDlg(engine, engine.GetActiveChronologyOutline())));

            Assert.Contains("successful", result);
            Assert.Contains("Output written on", output);
            string source = Assert.Single(sources);
            Assert.Contains(@"Greeks \& Persians at Marathon", File.ReadAllText(source));
            Assert.True(File.Exists(Path.ChangeExtension(source, ".pdf")));
            // The thin spaces of the dates ("490 BC") are printed, not dropped for want of a glyph.
            Assert.DoesNotContain("Missing character", File.ReadAllText(Path.ChangeExtension(source, ".log")));
        }

        [Fact]
        public void MissingLualatexIsRefused()
        {
            UserData.LualatexPath = "";
            var engine = NewChronology();
            engine.GeneratePdfRequest += (s, e) => new PdfGeneratorDlg(e.PdfOutputModel).Dispose();
            var outline = engine.GetActiveChronologyOutline();

            Assert.Throws<InvalidOperationException>(() =>
                engine.GeneratePdf(outline, DateTimeFormatterFactory.CreateFormatter(outline.Language), new PdfRendererOptions()));
        }
    }
}
