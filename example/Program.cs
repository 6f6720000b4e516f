// Does iikoFront's part for the plug-in, and no more: sets up the host (stubs/Resto.Front.Api), loads
// BraneNia.EntryPoint, hands it the deliveries of FILE, and disposes it as iikoFront does at shutdown.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using IikoFront;
using Newtonsoft.Json;

/// <summary>
/// Reads the JSON file named by the first argument, builds a FrontHost from that file's folder and
/// its order type names, and creates the plug-in before printing the Plugins menu buttons. It then
/// turns each listed source into a Delivery, gives each one to the host, waits, prints each
/// delivery's status and finally disposes the plug-in.
/// </summary>
class Program
{
    class Input
    {
        public List<string> OrderTypes { get; set; }
        public List<Source> Deliveries { get; set; }
    }

    class Source
    {
        public string OrderType { get; set; }
        public string Origin { get; set; }
        public string Comment { get; set; }
    }

    static void Main(string[] args)
    {
        // Passing false means no byte order mark is written ahead of the output.
        Console.OutputEncoding = new UTF8Encoding(false);
        // With no argument, args[0] throws IndexOutOfRangeException.
        var file = Path.GetFullPath(args[0]);
        var input = JsonConvert.DeserializeObject<Input>(File.ReadAllText(file));
        var host = new FrontHost(Path.GetDirectoryName(file), input.OrderTypes);

        var plugin = new BraneNia.EntryPoint();
        foreach (var button in host.PluginsMenu.Keys)
            Console.WriteLine($"Plugins menu: {button}");

        var deliveries = input.Deliveries.Select(source => new Delivery
        {
            OrderType = host.GetOrderTypes().First(type => type.Name == source.OrderType),
            OriginName = source.Origin,
            Comment = source.Comment
        }).ToList();
        deliveries.ForEach(host.AddDelivery);

        // Statuses are read only once, after this fixed wait, so a status that changes later is
        // not printed.
        Thread.Sleep(TimeSpan.FromSeconds(5.5));
        foreach (var delivery in deliveries)
            Console.WriteLine($"{delivery.OrderType.Name} | {delivery.OriginName} | {delivery.Comment}: {delivery.DeliveryStatus}");

        plugin.Dispose();
    }
}
