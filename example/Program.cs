/*
 * Prints a fuel report for one vehicle from the command line. Main parses the garage number and
 * the time range, builds a FuelHistory2 from the GlobeRSU and UniversalRSU connection strings in
 * the application config, and asks it for readings grouped into series. It then sets the filter
 * and analyser for that garage. For each series it prints the found events and the summary that
 * PrepareResult builds from those readings and events. Main calls the FuelHistory2 methods in this
 * order: selector, selection, filter, analyser, then events and result per series.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using Navigator.Brivetia.Services.FuelFunctions2;

// Runs FuelHistory2 as its caller does: mono Example.exe <garage number> <from> <to>
// (times as "yyyy-MM-dd HH:mm").
class Program
{
    static void Main(string[] args)
    {
        if (args.Length < 3)
        {
            Console.Error.WriteLine("usage: mono Example.exe <garage number> \"yyyy-MM-dd HH:mm\" \"yyyy-MM-dd HH:mm\"");
            // Too few arguments ends the process with exit code 2 before anything is parsed.
            Environment.Exit(2);
        }
        string garage = args[0];
        // ParseExact throws FormatException unless the text matches the pattern exactly, so a time
        // that includes seconds is rejected.
        DateTime from = DateTime.ParseExact(args[1], "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
        DateTime to = DateTime.ParseExact(args[2], "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);

        FuelHistory2 history = new FuelHistory2(ConfigurationManager.ConnectionStrings["GlobeRSU"].ConnectionString,
            ConfigurationManager.ConnectionStrings["UniversalRSU"].ConnectionString, 3, "example");
        history.SetFuelSelector();
        Dictionary<int, List<FuelLevelType>> selection = history.GetFuelSelection(garage, from, to);
        // No readings in the range ends the run before the filter and analyser are looked up.
        if (selection.Count == 0)
        {
            Console.WriteLine("No readings found for " + garage + ".");
            return;
        }
        history.SetFuelFilter(garage);
        history.SetFuelAnalyser(garage);
        // Only FuelAnalyser is checked for null here; the run stops when the garage has no
        // analyser set.
        if (history.FuelAnalyser == null)
        {
            Console.WriteLine("No fuel configuration for " + garage + ".");
            return;
        }
        Console.WriteLine("Analyser: " + history.FuelAnalyser.Info);
        // Info text can span several lines, so the newlines are replaced to keep the filter on one
        // output line.
        Console.WriteLine("Filter: " + history.FuelFilter.Info.Replace("\n", " / "));
        foreach (KeyValuePair<int, List<FuelLevelType>> series in selection)
        {
            Console.WriteLine();
            Console.WriteLine("Series " + series.Key + ": " + series.Value.Count + " readings");
            List<ScanFuelItemType> events = history.GetFuelEvents(series.Value, series.Key);
            // The code column is padded to 9 characters, the length of "DISCHARGE", so "FILL"
            // lines stay aligned with it.
            foreach (ScanFuelItemType e in events)
                Console.WriteLine("  {0,-9} {1:yyyy-MM-dd HH:mm} - {2:HH:mm}  {3} -> {4} ({5})", e.EventCode,
                    e.BeginPoint.TimeEvent, e.EndPoint.TimeEvent, e.Level.Begin, e.Level.Finish, e.Level.Change);
            ScanFuelResultType result = history.PrepareResult(series.Value, events);
            Console.WriteLine("  Begin {0}, end {1}, filled {2} ({3}), discharged {4} ({5}), used {6}", result.BeginVolume,
                result.EndVolume, result.FillVolume, result.FillCount, result.DischargeVolume, result.DischargeCount, result.UseVolume);
        }
    }
}
