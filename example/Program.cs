using System;
using System.Linq;
using System.Threading;
using DomainModel;

namespace SkillCon.Example
{
    /// <summary>
    /// The start: plays the server's part for the domain model. Usage: SkillCon.Example [--once] [rows.json ...]
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            bool once = args.Contains("--once");
            string[] rowsFiles = args.Where(a => a != "--once").ToArray();

            Console.WriteLine("Message processing: " + SkillConConfig.Settings.MessageProcessingType);
            ServerPass.LoadDatabase(Console.Out, rowsFiles);
            ServerPass.StartPushService(Console.Out);
            do
            {
                ServerPass.RunOnce(Console.Out);
                Thread.Sleep(6000); // the push service sends every 5 seconds
            }
            while (!once);
            Console.WriteLine("Done.");
            return 0;
        }
    }
}
