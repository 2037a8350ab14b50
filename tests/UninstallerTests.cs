/*
 * Runs Uninstaller.exe under mono with a controlled PATH and checks what it prints. The first test
 * puts the stubs directory first on PATH and expects an msiexec /x line with the product code. The
 * second leaves it off and expects only the error text.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

public class UninstallerTests
{
	static string Run(string path)
	{
		ProcessStartInfo start = new ProcessStartInfo("mono", "Uninstaller.exe") { UseShellExecute = false, RedirectStandardOutput = true };
		start.EnvironmentVariables["PATH"] = path;
		using (Process process = Process.Start(start)) {
			string output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			// A missing msiexec must still end with exit code 0.
			Assert.Equal(0, process.ExitCode);
			return output;
		}
	}

	[Fact]
	public void AsksWindowsInstallerToRemoveTheProduct()
	{
		string stubs = Path.GetFullPath("../../../../stubs");
		Assert.Contains("msiexec /x {FC5C6DCC-DC40-442C-8F74-5F4B3AE037C3}", Run(stubs + ":/usr/bin:/bin"));
	}

	[Fact]
	public void PrintsTheErrorWhenWindowsInstallerIsMissing()
	{
		Assert.Equal("Cannot find the specified file", Run("/usr/bin:/bin").Trim());
	}
}
