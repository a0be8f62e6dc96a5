/*
 * Drives the TDSCDMA SEM plug-in the way a host would, from a session file named by the first
 * argument. Main loads the plug-in beside the program and wraps its factory and one
 * InstrumentSession in a MeasurementHost. It then replays the file line by line: set goes through
 * the host's edit path, while driver and trace write straight into the session. Only after the
 * whole file is applied does it print the panels, results, tables and trace points, so every
 * printout shows the final state.
 */
using NationalInstruments.InstrumentFramework.RFmx;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Tdscdma.Sem.Example
{
    /// <summary>
    /// Does the host's part: loads the plug-in, creates the measurement and everything it offers,
    /// applies the session file named on the command line, and prints what the host would show.
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            // AppContext.BaseDirectory is the program's own folder, so the plug-in is found
            // whatever the working directory is.
            Assembly plugin = Assembly.LoadFrom(Path.Combine(AppContext.BaseDirectory, "Tdscdma.Sem.dll"));
            IMeasurementFactory factory = MeasurementHost.FindFactory(plugin, out ExportMeasurementFactoryAttribute export);
            InstrumentSession session = new InstrumentSession();
            MeasurementHost host = new MeasurementHost(factory, session);

            // A missing argument throws IndexOutOfRangeException here.
            foreach (string line in File.ReadLines(args[0]))
            {
                // Text after '#' is dropped and runs of spaces collapse, so "set Foo  5 # note"
                // gives ["set", "Foo", "5"]. A blank or comment-only line gives no words and is
                // skipped.
                string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    continue;
                }

                // An unknown first word is ignored, but a known command with too few words throws.
                switch (words[0])
                {
                    case "set":
                        bool accepted = host.Edit(words[1], words[2], out string refusal);
                        Console.WriteLine($"set {words[1]} {words[2]}: {(accepted ? "accepted" : "refused, " + refusal)}");
                        break;
                    case "driver":
                        // Writes the third word as a string under selector words[1] and identifier
                        // words[2]. A DriverAttribute converts it to its own type with the
                        // invariant culture when it reads it back.
                        session.SetValue(words[1], int.Parse(words[2]), words[3]);
                        break;
                    case "trace":
                        // The invariant culture keeps "1.5" parsing the same in every locale.
                        // words[2] is the trace name that StaticModeOperations asks for, such as
                        // Spectrum or AbsoluteMask.
                        session.SetTrace(words[1], words[2], words.Skip(3).Select(word => float.Parse(word, CultureInfo.InvariantCulture)).ToArray());
                        break;
                }
            }

            Console.WriteLine($"Factory: mode {export.Mode}, measurement {factory.MeasurementName}, short name {host.Measurement.ShortName}, "
                + $"enable id {factory.MeasurementEnabledAttributeIdentifier}, data capture tags {string.Join(", ", host.Measurement.GetDataCaptureConfigurationAttributesTag())}");
            Console.WriteLine("Tier one:");
            Print(host.CreateTierOne(), session, "  ");
            foreach (IInstrumentPanelsTierTwoListItem item in host.CreateTierTwo())
            {
                Console.WriteLine($"Tier two: {item.ShortName} ({item.Name}), opened:");
                Print(item.Open(), session, "  ");
            }

            Console.WriteLine("Results:");
            foreach (IDriverAttribute result in host.Results)
            {
                Console.WriteLine($"  {result.DisplayName}: {Show(result, host)}");
            }

            foreach (IRepeatedAttributesCollection collection in host.ResultCollections)
            {
                foreach (string subgroup in host.GetResultSubgroups(collection))
                {
                    IEnumerable<string> headers = host.ResultsFormatter.GetAttributeIdentifierAndDisplayNamePairListForSubGroup(subgroup).Select(column => column.Item2);
                    Console.WriteLine($"Table {collection.CountAttribute.Folder} {subgroup}: # | {string.Join(" | ", headers)}");
                    int offset = 0;
                    foreach (IDriverAttribute[] row in host.CreateResultTable(collection, subgroup))
                    {
                        // A null cell has no attribute for that column and prints as "-".
                        Console.WriteLine($"  {offset++} | {string.Join(" | ", row.Select(cell => cell == null ? "-" : Show(cell, host)))}");
                    }
                }
            }

            foreach (ITrace trace in host.Traces)
            {
                bool available = trace.IsAvailable(session, host.Attributes);
                Console.WriteLine($"{trace.Label}: {(available ? "available" : "not available")}");
                // Points are fetched only for an available trace. Otherwise the loop runs over an
                // empty sequence.
                foreach (var point in available ? trace.FetchPoints(session) : Enumerable.Empty<(double, float, float, float)>())
                {
                    Console.WriteLine(FormattableString.Invariant($"  {point.Item1} Hz: spectrum {point.Item2}, absolute mask {point.Item3}, relative mask {point.Item4}"));
                }
            }
        }

        private static string Show(IDriverAttribute attribute, MeasurementHost host)
        {
            // A disabled attribute prints as "unavailable" instead of its value. With a
            // MeasurementResultStateChecker, that holds until the measurement enable attribute
            // reads true.
            return attribute.IsEnabled(host.Session, host.Attributes) ? attribute.FormatValue(host.Session) : "unavailable";
        }

        private static void Print(IEnumerable<IViewModelAttribute> viewModels, InstrumentSession session, string indent)
        {
            foreach (IViewModelAttribute viewModel in viewModels)
            {
                // Unlike Show, every attribute here is formatted whether or not it is enabled.
                IEnumerable<string> values = viewModel.Attributes.Select(attribute => $"{attribute.DisplayName} = {attribute.FormatValue(session)}");
                Console.WriteLine($"{indent}{viewModel.Name}{(viewModel.Attributes.Any() ? ": " + string.Join(", ", values) : string.Empty)}");
                // Each level of children is indented two more spaces.
                Print(viewModel.Children, session, indent + "  ");
            }
        }
    }
}
