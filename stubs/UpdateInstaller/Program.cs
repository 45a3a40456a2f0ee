// Stand-in for the update installers that the program downloads (Update/Grindstone2Update-
// COMPONENT.exe on the update server, saved as Grindstone2-COMPONENT.exe in the data folder and
// run there). A real one unpacks its component's files into the data folder's Update folder,
// which QuasavexUpdate.exe later copies into the installation. This one unpacks a single file,
// Update/COMPONENT.txt, naming the component and the time. publish.sh puts it on the service
// stand-in as DATAFOLDER/Update/Grindstone2Update-COMPONENT.exe beside a manifest.
using System;
using System.IO;

public static class Program
{
	public static int Main()
	{
		string self = System.Reflection.Assembly.GetEntryAssembly().Location;
		string component = Path.GetFileNameWithoutExtension(self);
		component = component.Substring(component.IndexOf('-') + 1);
		string update = Path.Combine(Path.GetDirectoryName(self), "Update");
		Directory.CreateDirectory(update);
		File.WriteAllText(Path.Combine(update, component + ".txt"), "Update of the " + component + " component, unpacked " + DateTime.Now.ToString("s") + "\n");
		return 0;
	}
}
