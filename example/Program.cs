// The Opalis host's part, and no more: runs one activity of the plug-in and prints what it publishes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Opalis.QuickIntegrationKit;

/// <summary>
/// Runs one plug-in activity chosen by name from the command line, passing itself as both request
/// and response, and prints each record that activity publishes.
/// </summary>
class Program : IOpalisRequest, IOpalisResponse
{
    public IDictionary<string, string> Inputs { get; } = new Dictionary<string, string>();

    public void PublishRange(IEnumerable records)
    {
        // Prints one line per record: its OpalisOutput properties as Name=value pairs, in
        // metadata-token order, joined by "; ".
        foreach (object record in records)
            Console.WriteLine(string.Join("; ", record.GetType().GetProperties().OrderBy(p => p.MetadataToken)
                .Where(p => p.IsDefined(typeof(OpalisOutputAttribute), false))
                .Select(p => p.Name + "=" + p.GetValue(record, null))));
    }

    static void Main(string[] args)
    {
        // Throws if no type's OpalisObject name matches args[0], or if no argument is given.
        Type activity = typeof(Active_Directory.group).Assembly.GetTypes().First(type =>
            type.GetCustomAttributes(typeof(OpalisObjectAttribute), false).Any(a => ((OpalisObjectAttribute)a).Name == args[0]));
        Program host = new Program();
        // Splits at the first '=', so x=a=b stores "a=b" under x; a repeated name keeps its last
        // value.
        foreach (string input in args.Skip(1))
            host.Inputs[input.Substring(0, input.IndexOf('='))] = input.Substring(input.IndexOf('=') + 1);
        ((IOpalisObject)Activator.CreateInstance(activity)).Execute(host, host);
    }
}
