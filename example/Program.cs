using System;
using UnityEngine;

// The start: dotnet run --project example -- runner|chambers, then one command a line on standard input.
public static class Program {
	public static int Main(string[] args){
		string scene = args.Length > 0 ? args[0] : "runner";
		if(scene != "runner" && scene != "chambers"){
			Console.Error.WriteLine("usage: example runner|chambers");
			return 2;
		}
		Driver.Load(scene);
		string line;
		while((line = Console.ReadLine()) != null) Driver.Run(line, Console.Out);
		return 0;
	}
}
