/*
 * Drives the scene from Program with local files as download addresses, then checks the labels and
 * the "verif" pref. Refused waits until piracy is flagged and the pref is back to 0, so each test
 * begins from that revoked state. Scene objects and prefs are static, so each Build replaces
 * earlier objects by name while prefs carry over. Checks poll through Until because coroutines go
 * on in background threads.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading;
using Parse;
using UnityEngine;
using Xunit;

// Every scene's anti-piracy address is the refusing stand-in; checks go on behind its refusal.
public class Jobs {
	/// <summary>
	/// Climbs four folders above the test output folder, so paths are relative to that root, and
	/// AbsoluteUri gives a file address the download can read.
	/// </summary>
	static string Url (string file) => new Uri(AppContext.BaseDirectory + "../../../../" + file).AbsoluteUri;
	/// <summary>
	/// Polls for up to 9 seconds and fails the test if the state never holds.
	/// </summary>
	static void Until (Func<bool> state) => Assert.True(SpinWait.SpinUntil(state, 9000));
	static string Shown (string label) => GameObject.Find(label).GetComponent<UILabel>().text;
	static int Verif => PlayerPrefs.GetInt("verif");

	static InternetVerifier Start (string url, bool mem = false) => Scene.Build(Url(url), Url("stubs/antipiracy"), mem);

	static InternetVerifier Refused (string url, bool mem = false) {
		InternetVerifier verifier = Start(url, mem);
		Until(() => verifier.cargaPlayerPref.piracy && Verif == 0);
		return verifier;
	}

	[Fact]
	public void StartApprovesThenAntiPiracyRevokes () {
		CargaPlayerPref carga = Start("README.md").cargaPlayerPref;
		Assert.True(carga.verifDone && Verif == 1 && Shown("LabelDebug") == "Internet Ok aprobado");
		// Approval is asserted without waiting, while revocation is awaited because it arrives
		// later.
		Until(() => carga.piracy && !carga.verifDone && Verif == 0 && Shown("LabelDebug") == "Internet Ok no aprobado");
	}

	[Fact]
	public void RetryButtonAndPanel () {
		InternetVerifier verifier = Refused("missing");
		Scene.Press("retry");
		// The "missing" file makes the download fail, so retry must keep the pref at 0.
		Until(() => Verif == 0 && Shown("LabelDebug") == "No se pudo conectar a internet");
		verifier.url = Url("README.md");
		Scene.Press("retry");
		Until(() => verifier.cargaPlayerPref.verifDone && Verif == 1 && Shown("LabelDebug") == "Internet Ok aprobado");
		Scene.Press("panel");
		// Checked without waiting, so opening the panel must reset the pref and label at once.
		Assert.True(Verif == 0 && Shown("LabelDebug") == "Internet Ok no aprobado");
	}

	[Fact]
	public void MemoryReadOutIsRenewed () {
		InternetVerifier verifier = Refused("README.md", true);
		// Blanking the label lets the wait below see only a freshly written read-out.
		GameObject.Find("LabelDebug").GetComponent<UILabel>().text = "";
		// VRAM reads 0 because the stub reports no graphics memory; SysMem must be a positive
		// number without a leading zero.
		Until(() => !verifier.debug && Regex.IsMatch(Shown("LabelDebug"), "^VRAM: 0 MB / SysMem: [1-9][0-9]*$"));
	}

	[Fact]
	public void SaveMoneyNeedsSignInAndAChange () {
		Refused("README.md");
		Scene.Press("save 250");
		Assert.Equal("No se puede salvar. Not Logged to Parse", Shown("Debug"));
		Scene.Press("login");
		Scene.Press("save 250");
		Assert.Equal("Se ha salvado 250 Money en Parse", Shown("Debug"));
		// This 250 matches what the previous save stored, which the test expects to be reported as
		// no change.
		Scene.Press("save 250");
		Assert.Equal("no hubo cambios en money", Shown("Debug"));
	}
}
