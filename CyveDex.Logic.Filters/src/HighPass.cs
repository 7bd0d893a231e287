using System;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace CyveDex.Logic.Filters
{
	/// <summary>
	/// A high pass, first order filter: it publishes the input less the low pass output, so a
	/// step in the input passes at once and then decays toward zero.
	/// </summary>
	// Mono's LicenseManager does not inherit the provider from LowPass, so it is named again.
	[LicenseProvider(typeof(LowPass.LicenseProvider))]
	[Serializable]
	public class HighPass : LowPass
	{
		public HighPass()
		{
		}

		protected HighPass(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		protected override void SetValue(double newVal)
		{
			base.SetValue(currentValue - newVal);
		}
	}
}
