/*
 * An exponential low-pass filter, exposed as a channel, follows a named source channel. On each
 * tick of the shared fast updater it blends the latest source reading into a running output,
 * publishes that output as its own value and copies it into an optional destination channel.
 * Connect must run before any filtering happens, because it resolves the channel names, hooks the
 * source's change event and subscribes to the updater; Disconnect undoes both subscriptions.
 * Source events only write currentValue, and only update_proc reads it into the smoothed state. A
 * nested license provider controls whether instances can be constructed.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ComponentModel;
using CyveDex.Values;
using CyveDex.Channels;
using Math = System.Math;

namespace CyveDex.Logic.Filters
{
	[LicenseProvider(typeof(LowPass.LicenseProvider))]
	[DefaultProperty("Value")]
	[Serializable]
	public class LowPass : Channel, ISerializable
	{
		// source stuff
		bool connected = false;
			
		/// <summary>
		/// Tracks the FastUpdater subscription separately from connected, so repeated Connect calls
		/// add hdlr only once.
		/// </summary>
		bool update_connected = false;
			
		string source;
		string destination;
		private Channel sourceChannel;
		private Channel destinationChannel;
		Updater.UpdateEventHandler hdlr;

		// filter calculation
		private double old_value = 0;
		private double ratio;
		/// <summary>
		/// When true, the next tick restarts the filter from the raw input instead of blending it;
		/// it starts true and every Connect sets it again.
		/// </summary>
		private bool failed = true;
		
		protected double currentValue = 0; // used for conversions
		private double t = 1.0; // load averaging constant
		/// <summary>
		/// Read once when the instance is created, so ratio is always derived from this captured
		/// update interval.
		/// </summary>
		private double rate = Services.FastUpdater.UpdateRate;

		public LowPass()
		{
			// LicenseManager.Validate throws a LicenseException when the provider grants no
			// license, so an unlicensed instance is never completed; the returned license is
			// disposed because it is not kept.
			LicenseManager.Validate(GetType(), this).Dispose();
			if (hdlr == null) hdlr = new Updater.UpdateEventHandler(update_proc);
			// This is the smoothing weight kept per tick, exp(-rate/t); for example, rate/t = 1
			// gives about 0.368, so each tick keeps 36.8% of the old output.
			ratio = Math.Exp(-rate/t);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}
		protected void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}


		protected LowPass(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			LicenseManager.Validate(GetType(), this).Dispose();
			if (hdlr == null) hdlr = new Updater.UpdateEventHandler(update_proc);
			// ratio is rebuilt here because GetObjectData only stores what the base class stores.
			ratio = Math.Exp(-rate/t);
		}
		
		
	
		[Category("Filter")]
		[Description("Name of source channel")]
		public string Source
		{
			get { return source; }
			set
			{
				if (source != value)
				{
					source = value;
					OnPropertyChanged("Source");
				}
			}
		}

		[Category("Filter")]
		[Description("Name of destination channel")]
		public string Destination
		{
			get { return destination; }
			set
			{
				if (destination != value)
				{
					destination = value;
					OnPropertyChanged("Destination");
				}
			}
		}
		
		[Description("The value of this channel. ")]
		[Category("Channel")]
		public override Value Value
		{
			get
			{
				return base.Value;
			}
			set
			{
				// Setting Value only changes the filter's input; the published output is written
				// through base.Value in SetValue and Disconnect.
				currentValue = value.ToDouble();
			}
		}

		
		[Category("Filter")]
		[Description("Value of T")]
		public double T
		{
			get { return t; }
			set
			{
				if (t != value)
				{
					t = value;
					OnPropertyChanged("T");
					ratio = Math.Exp(-rate/t);
					if (double.IsInfinity(ratio)) ratio = 1.0; //this stops the reciprocal going to zero (and causing NAN)
				}
			}
		}

		public override void Connect()
		{
			base.Connect();
			lock(this)
			{
				failed = true;
				if (!update_connected)
				{
					Services.FastUpdater.Update += hdlr;
					update_connected = true;
				}
				if (connected)
				{
					// Removing a freshly built delegate works because delegates compare equal by
					// target and method, so reconnecting does not leave a duplicate handler on the
					// old source.
					if (sourceChannel != null) sourceChannel.ValueChanged -= new ValueChangedEventHandler(This_OnValueChanged);
				}

				if (destination != null && destination.Length>0)
				{
					destinationChannel = OnObjectSearch(destination) as Channel;
				}

				if (source != null && source.Length > 0)
				{
					sourceChannel = OnObjectSearch(source) as Channel;
					if (sourceChannel != null) 
					{
						// Seeds the input with the source's present reading, so the first tick,
						// which runs with failed set, starts from it.
						Value = sourceChannel.Value;
						sourceChannel.ValueChanged += new ValueChangedEventHandler(This_OnValueChanged);
					}
					else
					{
						Value = Values.Values.NotConnected;
					}
				}
				connected = true;
			}
		}

		public override void Disconnect()
		{
			base.Disconnect();
			lock(this)
			{
				if (update_connected)
				{
					Services.FastUpdater.Update -= hdlr;
					update_connected = false;
				}
				if (connected)
				{
					if (sourceChannel != null) sourceChannel.ValueChanged -= new ValueChangedEventHandler(This_OnValueChanged);
					// Written to base.Value directly because the overridden setter would only
					// change currentValue.
					base.Value = Values.Values.NotConnected;
					sourceChannel = null;
					destinationChannel=null;
					connected = false;
				}
			}
		}

		void This_OnValueChanged(IChannel sender, Value newVal)
		{
			 currentValue = newVal.ToDouble();
		}

		void update_proc()
		{			
			if (!failed)
			{					
				if (double.IsNaN(currentValue) || double.IsNaN(t)) {failed = true; Value = Values.Values.TypeMismatch;}
				// Example with ratio 0.368, old_value 0 and a steady currentValue of 10: the
				// output is 6.32, then about 8.65 on the next tick, moving toward 10.
				old_value = old_value*ratio + currentValue*(1.0-ratio);
			}
			else
			{				
				// On the restart path the output jumps straight to the input, with no smoothing.
				old_value = currentValue;
				if (double.IsNaN(old_value)) Value = Values.Values.TypeMismatch;
			}
			
			Trace.WriteLine("Calc:"+old_value.ToString());

			SetValue(old_value);

			if (destinationChannel!=null)
			{
				// Copies the published value, so the destination receives the same result as this
				// channel.
				destinationChannel.Value = Value;
			}
			
			// A NaN result keeps the filter in restart mode until a real number arrives.
			failed = double.IsNaN(old_value);
		}

		protected virtual void SetValue(double newVal)
		{
			base.Value = new Values.Double(newVal);
		}

		public class LicenseProvider : System.ComponentModel.LicenseProvider
		{
			/// <summary>
			/// At design time the key is read from the registry; if it is not one of two accepted
			/// legacy values, a dialog is shown and the registry is read again, legacy values are
			/// replaced by the current key, and the key is saved into the context. At run time the
			/// key saved in the context is used. Only the current key yields a "Run" license; any
			/// other key throws when exceptions are allowed outside design time and otherwise
			/// yields a "None" license. A null context returns null.
			/// </summary>
			public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, Type type, object instance, bool allowExceptions)
			{
				System.ComponentModel.License lic = null;
				if (context != null)
				{
					string k=null;
					if (context.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
					{
						Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\RHS Dordano\\CyveDex.Logic.Filters");
						if (rk!=null) k = rk.GetValue("RegKey") as string;

						if (k == null || (k!="LEGACY_KEY_PLACEHOLDER_1" && k!="LEGACY_KEY_PLACEHOLDER_2")) //if no key found or incorrect key 
						{
							// then show licence dialog
							LicenceForm form = new LicenceForm("CyveDex.Logic.Filters");
							form.ShowDialog();
							// and then check again...
							Microsoft.Win32.RegistryKey rk2 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\RHS Dordano\\CyveDex.Logic.Filters");
							if (rk2!=null) k = rk2.GetValue("RegKey") as string;
						}

						if (k!=null){ //to handle people that ignored our pleas to upgrade!! sigh..
							if ((k=="LEGACY_KEY_PLACEHOLDER_1") || (k=="LEGACY_KEY_PLACEHOLDER_2")){
								k = "LICENSE_KEY_PLACEHOLDER";
							}
						}

						context.SetSavedLicenseKey(typeof(LowPass), k);						
					}					
									
						
					if (k== null)
					{
						k = context.GetSavedLicenseKey(typeof(LowPass), null);
					}

					if (k == "LICENSE_KEY_PLACEHOLDER")
					{
						lic = new License("Run");
					}
					else
					{
						if (allowExceptions && (context.UsageMode!= System.ComponentModel.LicenseUsageMode.Designtime))
						{
							throw new System.ComponentModel.LicenseException(type, instance, type.FullName + ": Invalid Licence Key - Please contact www.vendor.example");
							
						}
						else
						{
							lic = new License("None");
						}
					}
				}
				return lic;
			}

			private class License : System.ComponentModel.License
			{
				string key;

				public License(string key)
				{
					this.key = key;
				}


				public override string LicenseKey
				{
					get	{ return key; }
				}
				
				public override void Dispose() {}
				
			}

		}
	}
}
