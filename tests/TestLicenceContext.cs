using System;
using System.ComponentModel;
using System.Reflection;

namespace CyveDex.Tests
{
	/// <summary>
	/// A test's own licence context: while it is in use, LowPass's provider finds the key it
	/// accepts. Dispose puts the old context back.
	/// </summary>
	public class TestLicenceContext : LicenseContext, IDisposable
	{
		private LicenseContext old;

		public TestLicenceContext()
		{
			old = LicenseManager.CurrentContext;
			LicenseManager.CurrentContext = this;
		}

		public override string GetSavedLicenseKey(Type type, Assembly resourceAssembly)
		{
			return "LICENSE_KEY_PLACEHOLDER";
		}

		public void Dispose()
		{
			LicenseManager.CurrentContext = old;
		}
	}
}
