// Stand-in for QuasavexUpdate.exe, the program's updater, which this tree does not hold. The
// program copies it into its data folder and starts it as
//   QuasavexUpdate.exe PROCESSID "UPDATEFOLDER" "INSTALLFOLDER"
// and exits. Like the real one it waits for that process to end, then copies the unpacked files
// of UPDATEFOLDER into INSTALLFOLDER and removes UPDATEFOLDER. Each step is written to
// QuasavexUpdate.log beside it.
using System;
using System.Diagnostics;
using System.IO;

public static class Program
{
	public static int Main(string[] args)
	{
		string log = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location), "QuasavexUpdate.log");
		Action<string> note = text => File.AppendAllText(log, DateTime.Now.ToString("s") + " " + text + "\n");
		if (args.Length != 3)
		{
			note("usage: QuasavexUpdate.exe PROCESSID UPDATEFOLDER INSTALLFOLDER");
			return 2;
		}
		note("started for process " + args[0] + ": " + args[1] + " -> " + args[2]);
		// Under Mono, WaitForExit returns at once for a process that is not a child, and an open
		// handle keeps finding the process after it has gone: a fresh one is asked for until none is.
		try { while (true) { Process.GetProcessById(int.Parse(args[0])).Dispose(); System.Threading.Thread.Sleep(200); } }
		catch (ArgumentException) { }
		note("process " + args[0] + " ended");
		int count = 0;
		if (Directory.Exists(args[1]))
		{
			foreach (string file in Directory.GetFiles(args[1], "*", SearchOption.AllDirectories))
			{
				string target = Path.Combine(args[2], file.Substring(args[1].Length).TrimStart(Path.DirectorySeparatorChar));
				Directory.CreateDirectory(Path.GetDirectoryName(target));
				File.Copy(file, target, true);
				count++;
			}
			Directory.Delete(args[1], true);
		}
		note("applied " + count + " file(s)");
		return 0;
	}
}
