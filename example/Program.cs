/*
 * Replays a text trace file into the parser and prints every event it recognises as XML. Each
 * non-blank line is split into a provider GUID, an event ID and a hex payload, which are handed to
 * a TraceEventSource. The DefenderParser built on that source raises its typed events, and every
 * one of them is routed to Print. All subscriptions are added before the loop because the source
 * skips any event that has no handler registered for its provider and ID.
 */
using System;
using System.IO;
using System.Text;
using Microsoft.Diagnostics.Tracing;
using Microsoft.Diagnostics.Tracing.Parsers.MicrosoftAntimalwareEngine;

namespace DefenderParserExample
{
    /// <summary>
    /// Replays a trace text file, one "&lt;provider GUID&gt; &lt;event ID&gt; &lt;payload hex&gt;" event
    /// per line, and prints each event of the provider as XML.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var source = new TraceEventSource();
            var parser = new DefenderParser(source);
            parser.BehaviorMonitoringBmDriverLoad += Print;
            parser.BehaviorMonitoringBmEtw += Print;
            parser.BehaviorMonitoringBmFileCreate += Print;
            parser.BehaviorMonitoringBmFileHardLink += Print;
            parser.BehaviorMonitoringBmFileRename += Print;
            parser.BehaviorMonitoringBmFolderCreate += Print;
            parser.BehaviorMonitoringBmNetworkConnect += Print;
            parser.BehaviorMonitoringBmNetworkDetection += Print;
            parser.BehaviorMonitoringBmOpenProcess += Print;
            parser.BehaviorMonitoringBmProcessCreate += Print;
            parser.BehaviorMonitoringBmProcessStart += Print;
            parser.BehaviorMonitoringBmProcessTainting += Print;
            parser.BehaviorMonitoringBmRegistryKeyCreate += Print;
            parser.BehaviorMonitoringBmRegistryValueSet += Print;

            // File.ReadLines streams the file lazily, so each line is dispatched before the next
            // one is read.
            foreach (string line in File.ReadLines(args[0]))
            {
                // Blank or whitespace-only lines are skipped so that they do not reach the GUID
                // parse, which would throw.
                if (line.Trim().Length == 0)
                    continue;
                // A count of 3 keeps at most three fields. A line holding only a GUID and an ID
                // yields two fields, and the next line turns that into an empty payload.
                string[] fields = line.Split(' ', 3);
                // A malformed GUID, ID or hex string throws out of Main here (FormatException),
                // which stops the replay at that line.
                source.Dispatch(new Guid(fields[0]), Int32.Parse(fields[1]), Convert.FromHexString(fields.Length > 2 ? fields[2] : ""));
            }
        }

        private static void Print(TraceEvent data)
        {
            // ToXml appends the event element to the fresh builder, and WriteLine prints that
            // builder's text.
            Console.WriteLine(data.ToXml(new StringBuilder()));
        }
    }
}
