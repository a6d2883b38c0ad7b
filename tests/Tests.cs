using System;
using System.Diagnostics;
using System.IO;
using ProgUstredni;
using Xunit;

namespace Tests
{
	// Starts a built program of the solution from the test output as its own process.
	class Proces : IDisposable
	{
		public Process P;

		public Proces(string program, string args)
		{
			// The path is built from AppContext.BaseDirectory, so each program's dll must be
			// copied next to the test assembly.
			var info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, program + ".dll") + " " + args);
			info.RedirectStandardInput = info.RedirectStandardOutput = info.RedirectStandardError = true;
			P = Process.Start(info);
		}

		// The game server's stand-in; returns once it prints that it listens.
		public static Proces Server(string args)
		{
			var server = new Proces("RaketaServer", args);
			server.P.StandardOutput.ReadLine();
			return server;
		}

		// Answers the final Enter and returns all the program printed.
		public string Konec()
		{
			P.StandardInput.Close();
			// This allows up to two minutes; a program still running after that fails the test
			// before its output is read.
			Assert.True(P.WaitForExit(120000));
			return P.StandardOutput.ReadToEnd();
		}

		public void Dispose()
		{
			P.Kill();
			P.WaitForExit();
		}
	}

	// ProgUstredni is fixed on 127.0.0.1:8000: its tests never overlap.
	[Collection("port 8000")]
	public class ProgUstredniTests
	{
		[Fact]
		public void ShowsWhatTheServerAnswers()
		{
			using (Proces.Server("8000"))
			{
				// Rocket 1 is registered before ProgUstredni starts, so it prints the count 1, id
				// 1, then the server defaults: position 0 300, speed 0 0, fuel 1000 and pad 100
				// 200.
				new Raketa("127.0.0.1:8000").Start();
				using (var program = new Proces("ProgUstredni", ""))
					foreach (string radek in new[] { "HTTP:", "1", "1", "0 300", "0 0", "1000", "100 200" })
						Assert.Equal(radek, program.P.StandardOutput.ReadLine());
			}
		}

		[Fact]
		public void EndsWithWebExceptionWithoutServer()
		{
			using (var program = new Proces("ProgUstredni", ""))
			{
				// With nothing listening on port 8000, the program must exit on its own within a
				// minute with a nonzero code.
				Assert.True(program.P.WaitForExit(60000));
				Assert.NotEqual(0, program.P.ExitCode);
				Assert.Contains("System.Net.WebException", program.P.StandardError.ReadToEnd());
			}
		}
	}

	public class RaketaAutoTests
	{
		[Fact]
		public void LandsWithinReach()
		{
			using (Proces.Server("8001"))
			using (var autopilot = new Proces("RaketaAuto", "127.0.0.1:8001 20.5"))
			{
				string vystup = autopilot.Konec();
				Assert.Contains("Pripojeni id 1", vystup);
				Assert.EndsWith("Zdar!\n", vystup);
			}
		}

		[Fact]
		public void CrashesWhenPadIsOutOfReach()
		{
			// The rocket starts at X 0, only 100 high, and the pad spans 800 to 900, so the test
			// expects a crash.
			using (Proces.Server("8002 0 100 800 900"))
			using (var autopilot = new Proces("RaketaAuto", "127.0.0.1:8002"))
				Assert.EndsWith("Krach!\n", autopilot.Konec());
		}

		[Fact]
		public void FailsWithoutServer()
		{
			// No server is started on port 8009, and "Selhalo" must be the last line printed.
			using (var autopilot = new Proces("RaketaAuto", "127.0.0.1:8009"))
				Assert.EndsWith("Selhalo\n", autopilot.Konec());
		}
	}

	public class RaketaTests
	{
		[Fact]
		public void StartReadsStateOnce()
		{
			using (Proces.Server("8003 5.5 300 10.5 30.5"))
			{
				var raketa = new Raketa("127.0.0.1:8003");
				raketa.Start();
				// Position and pad edges come from the server arguments, with zero speeds and 1000
				// fuel; W is expected to be 20, which equals 30.5 − 10.5 here.
				Assert.Equal(new float[] { 1, 5.5f, 300, 0, 0, 1000, 10.5f, 30.5f, 20 },
					new float[] { raketa.id, raketa.X, raketa.Y, raketa.Vx, raketa.Vy, raketa.Palivo, raketa.L, raketa.R, raketa.W });
				// A second Start must throw instead of registering another rocket.
				Assert.Equal("Already started", Assert.Throws<Exception>(() => raketa.Start()).Message);
			}
		}

		[Fact]
		public void UpdateBeforeStartThrows()
		{
			// Update before Start must throw this message; no server is running on port 8003 here.
			Assert.Equal("Not started yet", Assert.Throws<Exception>(() => new Raketa("127.0.0.1:8003").Update()).Message);
		}
	}
}
