/*
 * Exposes a device extension's general settings to COM automation clients, and supplies two
 * adapters that show a state value as a coloured LED cell in a property grid. The public overrides
 * in the settings class forward unchanged to the base class. The explicit
 * IPmRapidProGeneralSettings members are the automation entry points. Each one checks the STA
 * invoker and either hands the call to it or runs it inside an AutomationFlag scope before
 * reaching the public property or base method. Interface setters also read an AppDomain data slot
 * first, and can refuse the write with an InvalidOperationException. The two LED classes capture
 * one enum value at construction and derive a single cell's colour and text from it.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using torneTec.PlatformManagement.Automation;

namespace torneTec.PlatformObjects.ME
{
	#region Automation Classes

	/// <summary>
	/// COM clients see IPmRapidProGeneralSettings as the default interface, so their calls land on
	/// the explicit implementations below rather than on the public overrides. AutoDispatch
	/// additionally exposes a late-bound class interface.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ComDefaultInterface(typeof(torneTec.PlatformManagement.Automation.IPmRapidProGeneralSettings))]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDispatch)]
	public class PmRapidProGeneralSettings : torneTec.PlatformObjects.GeneralSettingsBase, IPmRapidProGeneralSettings
	{
		/// <summary>
		/// Holds the same parent object that the constructor also passes to the base constructor.
		/// </summary>
		private torneTec.PlatformObjects.DeviceExtensionBase m_Platform;

		#region STA Invoker

		/// <summary>
		/// Each settings instance owns its own invoker. Every explicit interface member asks its
		/// InvokeRequired flag whether to reroute the call through Call instead of running it
		/// directly.
		/// </summary>
		private torneTec.Common.Automation.STAInvoker m_STAInvoker = new torneTec.Common.Automation.STAInvoker();

		#endregion


		/// <summary>Initialises a new instance of the PmRapidProGeneralSettings class.</summary>
		/// <param name="Platform">The parent instance.</param>
		public PmRapidProGeneralSettings(torneTec.PlatformObjects.DeviceExtensionBase Platform)
			: base(Platform)
		{
			// Stored after the base constructor has already run with the same parent.
			m_Platform = Platform;
		}

		#region IPmRapidProGeneralSettings members

		/// <summary>
		/// Each public override below forwards to the base getter and setter unchanged, so
		/// behaviour stays in the base class. The Browsable(true) attribute is the only thing these
		/// overrides add.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public override torneTec.PlatformManagement.Automation.AutomaticReconnectBehavior AutomaticReconnectBehavior
		{
			get
			{
				return base.AutomaticReconnectBehavior;
			}
			set
			{
				base.AutomaticReconnectBehavior = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public override bool ConfirmAutomaticPageSwitch
		{
			get
			{
				return base.ConfirmAutomaticPageSwitch;
			}
			set
			{
				base.ConfirmAutomaticPageSwitch = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public override bool CrossRead
		{
			get
			{
				return base.CrossRead;
			}
			set
			{
				base.CrossRead = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public override bool DisplayStatusInformation
		{
			get
			{
				return base.DisplayStatusInformation;
			}
			set
			{
				base.DisplayStatusInformation = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public override torneTec.PlatformManagement.Automation.InitialPageType InitialPage
		{
			get
			{
				return base.InitialPage;
			}
			set
			{
				base.InitialPage = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public override torneTec.PlatformManagement.Automation.OnlineCalibrationBehavior ResumeOnlineCalibrationBehavior
		{
			get
			{
				return base.ResumeOnlineCalibrationBehavior;
			}
			set
			{
				base.ResumeOnlineCalibrationBehavior = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public override torneTec.PlatformManagement.Automation.OnlineCalibrationBehavior StartOnlineCalibrationBehavior
		{
			get
			{
				return base.StartOnlineCalibrationBehavior;
			}
			set
			{
				base.StartOnlineCalibrationBehavior = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public override bool VerifyPageConsistency
		{
			get
			{
				return base.VerifyPageConsistency;
			}
			set
			{
				base.VerifyPageConsistency = value;
			}
		}

		/// <summary>
		/// When InvokeRequired is true, the getter wraps a lambda that calls this same interface
		/// property and passes it to Call. Whichever thread Call uses to run it therefore goes
		/// through the InvokeRequired check again.
		/// </summary>
		bool IPmRapidProGeneralSettings.ConfirmAutomaticPageSwitch
		{
			get
			{
				if (m_STAInvoker.InvokeRequired)
				{
					torneTec.Common.Automation.STAInvoker.STACallWrapper<bool> callDelegate = new torneTec.Common.Automation.STAInvoker.STACallWrapper<bool>(() => ((IPmRapidProGeneralSettings)this).ConfirmAutomaticPageSwitch);
					return m_STAInvoker.Call(callDelegate);
				}
				else
				{
					// The AutomationFlag is created with true and disposed when the using block
					// exits. Disposal also happens if the property throws, so the flag's scope
					// never outlives the call.
					using (new torneTec.Common.Automation.AutomationFlag(true))
					{
						// Inside the class, this.ConfirmAutomaticPageSwitch binds to the public
						// override, not to this explicit implementation. That avoids recursion and
						// ends in base.ConfirmAutomaticPageSwitch.
						return this.ConfirmAutomaticPageSwitch;
					}
				}
			}
			set
			{
				if (m_STAInvoker.InvokeRequired)
				{
					// The setter uses the void wrapper and passes value separately to Call, so the
					// lambda receives it as v instead of capturing it.
					torneTec.Common.Automation.STAInvoker.STACallWrapperVoid<bool> callDelegate = new torneTec.Common.Automation.STAInvoker.STACallWrapperVoid<bool>(v => ((IPmRapidProGeneralSettings)this).ConfirmAutomaticPageSwitch = v);
					m_STAInvoker.Call(callDelegate, value);
				}
				else
				{
					using (new torneTec.Common.Automation.AutomationFlag(true))
					{
						//Do not call writing properties while configuration change is requested
						object[] state =
							System.AppDomain.CurrentDomain.GetData("torneTec.PlatformManagement.Automation.ConfigurationAllowed") as object[];
						// The write is blocked only when the slot holds an object array of exactly
						// two items whose first item is the boolean false. Example: {false,
						// "busy"} throws with "busy". {false, null} passes, because no message is
						// thrown. {true, "x"}, a three-item array or an empty slot all let the
						// write go ahead.
						if (state != null && state.Length == 2 && (state[0] is bool) && (bool)state[0] == false)
						{
							// The exception text comes from the second item. A non-string second
							// item makes message null, and the write then proceeds.
							string message = state[1] as string;
							if (message != null)
								throw new InvalidOperationException(message);
						}

						// Reached only after the configuration check passes. Without that
						// ordering, a blocked configuration change could still modify the base
						// setting.
						this.ConfirmAutomaticPageSwitch = value;
					}
				}
			}
		}

		/// <summary>
		/// Follows the same getter pattern as ConfirmAutomaticPageSwitch: reroute through the
		/// invoker when required, otherwise read the public property inside an AutomationFlag
		/// scope.
		/// </summary>
		bool IPmRapidProGeneralSettings.VerifyPageConsistency
		{
			get
			{
				if (m_STAInvoker.InvokeRequired)
				{
					torneTec.Common.Automation.STAInvoker.STACallWrapper<bool> callDelegate = new torneTec.Common.Automation.STAInvoker.STACallWrapper<bool>(() => ((IPmRapidProGeneralSettings)this).VerifyPageConsistency);
					return m_STAInvoker.Call(callDelegate);
				}
				else
				{
					using (new torneTec.Common.Automation.AutomationFlag(true))
					{
						return this.VerifyPageConsistency;
					}
				}
			}
			set
			{
				if (m_STAInvoker.InvokeRequired)
				{
					torneTec.Common.Automation.STAInvoker.STACallWrapperVoid<bool> callDelegate = new torneTec.Common.Automation.STAInvoker.STACallWrapperVoid<bool>(v => ((IPmRapidProGeneralSettings)this).VerifyPageConsistency = v);
					m_STAInvoker.Call(callDelegate, value);
				}
				else
				{
					using (new torneTec.Common.Automation.AutomationFlag(true))
					{
						//Do not call writing properties while configuration change is requested
						object[] state =
							System.AppDomain.CurrentDomain.GetData("torneTec.PlatformManagement.Automation.ConfigurationAllowed") as object[];
						// The same two-item array check as the other setters. Only a false first
						// item with a string second item prevents the assignment below.
						if (state != null && state.Length == 2 && (state[0] is bool) && (bool)state[0] == false)
						{
							string message = state[1] as string;
							if (message != null)
								throw new InvalidOperationException(message);
						}

						this.VerifyPageConsistency = value;
					}
				}
			}
		}

		/// <summary>
		/// Enum-typed setting using the same marshalling. The generic wrapper types carry
		/// InitialPageType, so Call returns the value without boxing casts at this level.
		/// </summary>
		torneTec.PlatformManagement.Automation.InitialPageType IPmRapidProGeneralSettings.InitialPage
		{
			get
			{
				if (m_STAInvoker.InvokeRequired)
				{
					torneTec.Common.Automation.STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.InitialPageType> callDelegate = new torneTec.Common.Automation.STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.InitialPageType>(() => ((IPmRapidProGeneralSettings)this).InitialPage);
					return m_STAInvoker.Call(callDelegate);
				}
				else
				{
					using (new torneTec.Common.Automation.AutomationFlag(true))
					{
						return this.InitialPage;
					}
				}
			}
			set
			{
				if (m_STAInvoker.InvokeRequired)
				{
					torneTec.Common.Automation.STAInvoker.STACallWrapperVoid<torneTec.PlatformManagement.Automation.InitialPageType> callDelegate = new torneTec.Common.Automation.STAInvoker.STACallWrapperVoid<torneTec.PlatformManagement.Automation.InitialPageType>(v => ((IPmRapidProGeneralSettings)this).InitialPage = v);
					m_STAInvoker.Call(callDelegate, value);
				}
				else
				{
					using (new torneTec.Common.Automation.AutomationFlag(true))
					{
						//Do not call writing properties while configuration change is requested
						object[] state =
							System.AppDomain.CurrentDomain.GetData("torneTec.PlatformManagement.Automation.ConfigurationAllowed") as object[];
						// A blocked configuration throws before InitialPage is assigned, so the
						// base value stays as it was.
						if (state != null && state.Length == 2 && (state[0] is bool) && (bool)state[0] == false)
						{
							string message = state[1] as string;
							if (message != null)
								throw new InvalidOperationException(message);
						}

						this.InitialPage = value;
					}
				}
			}
		}

		/// <summary>
		/// Boolean setting with the standard read and write marshalling. The setter applies the
		/// configuration check, while the getter never consults it.
		/// </summary>
		bool IPmRapidProGeneralSettings.CrossRead
		{
			get
			{
				if (m_STAInvoker.InvokeRequired)
				{
					torneTec.Common.Automation.STAInvoker.STACallWrapper<bool> callDelegate = new torneTec.Common.Automation.STAInvoker.STACallWrapper<bool>(() => ((IPmRapidProGeneralSettings)this).CrossRead);
					return m_STAInvoker.Call(callDelegate);
				}
				else
				{
					using (new torneTec.Common.Automation.AutomationFlag(true))
					{
						return this.CrossRead;
					}
				}
			}
			set
			{
				if (m_STAInvoker.InvokeRequired)
				{
					torneTec.Common.Automation.STAInvoker.STACallWrapperVoid<bool> callDelegate = new torneTec.Common.Automation.STAInvoker.STACallWrapperVoid<bool>(v => ((IPmRapidProGeneralSettings)this).CrossRead = v);
					m_STAInvoker.Call(callDelegate, value);
				}
				else
				{
					using (new torneTec.Common.Automation.AutomationFlag(true))
					{
						//Do not call writing properties while configuration change is requested
						object[] state =
							System.AppDomain.CurrentDomain.GetData("torneTec.PlatformManagement.Automation.ConfigurationAllowed") as object[];
						// Reads are always allowed; only this write path inspects the
						// ConfigurationAllowed slot.
						if (state != null && state.Length == 2 && (state[0] is bool) && (bool)state[0] == false)
						{
							string message = state[1] as string;
							if (message != null)
								throw new InvalidOperationException(message);
						}

						this.CrossRead = value;
					}
				}
			}
		}

		/// <summary>
		/// Calibration start behaviour uses the same pattern. Whether a given value is acceptable
		/// is queried separately through SupportsStartOnlineCalibrationBehavior.
		/// </summary>
		torneTec.PlatformManagement.Automation.OnlineCalibrationBehavior IPmRapidProGeneralSettings.StartOnlineCalibrationBehavior
		{
			get
			{
				if (m_STAInvoker.InvokeRequired)
				{
					torneTec.Common.Automation.STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.OnlineCalibrationBehavior> callDelegate = new torneTec.Common.Automation.STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.OnlineCalibrationBehavior>(() => ((IPmRapidProGeneralSettings)this).StartOnlineCalibrationBehavior);
					return m_STAInvoker.Call(callDelegate);
				}
				else
				{
					using (new torneTec.Common.Automation.AutomationFlag(true))
					{
						return this.StartOnlineCalibrationBehavior;
					}
				}
			}
			set
			{
				if (m_STAInvoker.InvokeRequired)
				{
					torneTec.Common.Automation.STAInvoker.STACallWrapperVoid<torneTec.PlatformManagement.Automation.OnlineCalibrationBehavior> callDelegate = new torneTec.Common.Automation.STAInvoker.STACallWrapperVoid<torneTec.PlatformManagement.Automation.OnlineCalibrationBehavior>(v => ((IPmRapidProGeneralSettings)this).StartOnlineCalibrationBehavior = v);
					m_STAInvoker.Call(callDelegate, value);
				}
				else
				{
					using (new torneTec.Common.Automation.AutomationFlag(true))
					{
						//Do not call writing properties while configuration change is requested
						object[] state =
							System.AppDomain.CurrentDomain.GetData("torneTec.PlatformManagement.Automation.ConfigurationAllowed") as object[];
						// This check runs on every direct write, including when the call arrived
						// via the invoker's re-entry of this setter.
						if (state != null && state.Length == 2 && (state[0] is bool) && (bool)state[0] == false)
						{
							string message = state[1] as string;
							if (message != null)
								throw new InvalidOperationException(message);
						}

						this.StartOnlineCalibrationBehavior = value;
					}
				}
			}
		}

		/// <summary>
		/// Calibration resume behaviour mirrors the start behaviour above, including its separate
		/// support query method.
		/// </summary>
		torneTec.PlatformManagement.Automation.OnlineCalibrationBehavior IPmRapidProGeneralSettings.ResumeOnlineCalibrationBehavior
		{
			get
			{
				if (m_STAInvoker.InvokeRequired)
				{
					torneTec.Common.Automation.STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.OnlineCalibrationBehavior> callDelegate = new torneTec.Common.Automation.STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.OnlineCalibrationBehavior>(() => ((IPmRapidProGeneralSettings)this).ResumeOnlineCalibrationBehavior);
					return m_STAInvoker.Call(callDelegate);
				}
				else
				{
					using (new torneTec.Common.Automation.AutomationFlag(true))
					{
						return this.ResumeOnlineCalibrationBehavior;
					}
				}
			}
			set
			{
				if (m_STAInvoker.InvokeRequired)
				{
					torneTec.Common.Automation.STAInvoker.STACallWrapperVoid<torneTec.PlatformManagement.Automation.OnlineCalibrationBehavior> callDelegate = new torneTec.Common.Automation.STAInvoker.STACallWrapperVoid<torneTec.PlatformManagement.Automation.OnlineCalibrationBehavior>(v => ((IPmRapidProGeneralSettings)this).ResumeOnlineCalibrationBehavior = v);
					m_STAInvoker.Call(callDelegate, value);
				}
				else
				{
					using (new torneTec.Common.Automation.AutomationFlag(true))
					{
						//Do not call writing properties while configuration change is requested
						object[] state =
							System.AppDomain.CurrentDomain.GetData("torneTec.PlatformManagement.Automation.ConfigurationAllowed") as object[];
						// Same gate as the other setters; the exception propagates to the
						// automation caller after the AutomationFlag has been disposed.
						if (state != null && state.Length == 2 && (state[0] is bool) && (bool)state[0] == false)
						{
							string message = state[1] as string;
							if (message != null)
								throw new InvalidOperationException(message);
						}

						this.ResumeOnlineCalibrationBehavior = value;
					}
				}
			}
		}

		/// <summary>
		/// Reconnect behaviour follows the same explicit-implementation pattern, with the enum type
		/// threaded through both wrapper delegates.
		/// </summary>
		torneTec.PlatformManagement.Automation.AutomaticReconnectBehavior IPmRapidProGeneralSettings.AutomaticReconnectBehavior
		{
			get
			{
				if (m_STAInvoker.InvokeRequired)
				{
					torneTec.Common.Automation.STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.AutomaticReconnectBehavior> callDelegate = new torneTec.Common.Automation.STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.AutomaticReconnectBehavior>(() => ((IPmRapidProGeneralSettings)this).AutomaticReconnectBehavior);
					return m_STAInvoker.Call(callDelegate);
				}
				else
				{
					using (new torneTec.Common.Automation.AutomationFlag(true))
					{
						return this.AutomaticReconnectBehavior;
					}
				}
			}
			set
			{
				if (m_STAInvoker.InvokeRequired)
				{
					torneTec.Common.Automation.STAInvoker.STACallWrapperVoid<torneTec.PlatformManagement.Automation.AutomaticReconnectBehavior> callDelegate = new torneTec.Common.Automation.STAInvoker.STACallWrapperVoid<torneTec.PlatformManagement.Automation.AutomaticReconnectBehavior>(v => ((IPmRapidProGeneralSettings)this).AutomaticReconnectBehavior = v);
					m_STAInvoker.Call(callDelegate, value);
				}
				else
				{
					using (new torneTec.Common.Automation.AutomationFlag(true))
					{
						//Do not call writing properties while configuration change is requested
						object[] state =
							System.AppDomain.CurrentDomain.GetData("torneTec.PlatformManagement.Automation.ConfigurationAllowed") as object[];
						// A false first item with a string message stops the write, and any other
						// slot contents let it through.
						if (state != null && state.Length == 2 && (state[0] is bool) && (bool)state[0] == false)
						{
							string message = state[1] as string;
							if (message != null)
								throw new InvalidOperationException(message);
						}

						this.AutomaticReconnectBehavior = value;
					}
				}
			}
		}
		/// <summary>
		/// The last boolean setting, using the same getter and setter marshalling as the others.
		/// </summary>
		bool IPmRapidProGeneralSettings.DisplayStatusInformation
		{
			get
			{
				if (m_STAInvoker.InvokeRequired)
				{
					torneTec.Common.Automation.STAInvoker.STACallWrapper<bool> callDelegate = new torneTec.Common.Automation.STAInvoker.STACallWrapper<bool>(() => ((IPmRapidProGeneralSettings)this).DisplayStatusInformation);
					return m_STAInvoker.Call(callDelegate);
				}
				else
				{
					using (new torneTec.Common.Automation.AutomationFlag(true))
					{
						return this.DisplayStatusInformation;
					}
				}
			}
			set
			{
				if (m_STAInvoker.InvokeRequired)
				{
					torneTec.Common.Automation.STAInvoker.STACallWrapperVoid<bool> callDelegate = new torneTec.Common.Automation.STAInvoker.STACallWrapperVoid<bool>(v => ((IPmRapidProGeneralSettings)this).DisplayStatusInformation = v);
					m_STAInvoker.Call(callDelegate, value);
				}
				else
				{
					using (new torneTec.Common.Automation.AutomationFlag(true))
					{
						//Do not call writing properties while configuration change is requested
						object[] state =
							System.AppDomain.CurrentDomain.GetData("torneTec.PlatformManagement.Automation.ConfigurationAllowed") as object[];
						// Same configuration gate before DisplayStatusInformation is written.
						if (state != null && state.Length == 2 && (state[0] is bool) && (bool)state[0] == false)
						{
							string message = state[1] as string;
							if (message != null)
								throw new InvalidOperationException(message);
						}

						this.DisplayStatusInformation = value;
					}
				}
			}
		}

		/// <summary>
		/// A read-only query, so it has no configuration check. The delegate is built from the
		/// interface method group rather than a lambda, and behavior is passed to Call as its
		/// argument.
		/// </summary>
		bool IPmRapidProGeneralSettings.SupportsStartOnlineCalibrationBehavior(torneTec.PlatformManagement.Automation.OnlineCalibrationBehavior behavior)
		{
			if (m_STAInvoker.InvokeRequired)
			{
				torneTec.Common.Automation.STAInvoker.STACallWrapper<bool, torneTec.PlatformManagement.Automation.OnlineCalibrationBehavior> callDelegate = new torneTec.Common.Automation.STAInvoker.STACallWrapper<bool, torneTec.PlatformManagement.Automation.OnlineCalibrationBehavior>(((IPmRapidProGeneralSettings)this).SupportsStartOnlineCalibrationBehavior);
				return m_STAInvoker.Call(callDelegate, behavior);
			}
			else
			{
				using (new torneTec.Common.Automation.AutomationFlag(true))
				{
					// Calls the base implementation directly, because this class does not override
					// the query.
					return base.SupportsStartOnlineCalibrationBehavior(behavior);
				}
			}
		}

		/// <summary>
		/// Mirrors SupportsStartOnlineCalibrationBehavior, but for the resume behaviour, and also
		/// resolves to the base implementation.
		/// </summary>
		bool IPmRapidProGeneralSettings.SupportsResumeOnlineCalibrationBehavior(torneTec.PlatformManagement.Automation.OnlineCalibrationBehavior behavior)
		{
			if (m_STAInvoker.InvokeRequired)
			{
				torneTec.Common.Automation.STAInvoker.STACallWrapper<bool, torneTec.PlatformManagement.Automation.OnlineCalibrationBehavior> callDelegate = new torneTec.Common.Automation.STAInvoker.STACallWrapper<bool, torneTec.PlatformManagement.Automation.OnlineCalibrationBehavior>(((IPmRapidProGeneralSettings)this).SupportsResumeOnlineCalibrationBehavior);
				return m_STAInvoker.Call(callDelegate, behavior);
			}
			else
			{
				using (new torneTec.Common.Automation.AutomationFlag(true))
				{
					return base.SupportsResumeOnlineCalibrationBehavior(behavior);
				}
			}
		}


		#endregion
	}
	#endregion

	#region ILed Interfaces
	/// <summary>
	/// Represents an LED used to display the RapidPro state.
	/// </summary>
	public class RapidProStateLED : torneTec.Visualization.PropertyGrid.ILedDisplay
	{
		/// <summary>
		/// Set once in the constructor and never changed, so a new instance is needed to show a
		/// different state.
		/// </summary>
		private RapidProState m_RapidProState;

		/// <summary>Represents an LED used to display the RapidPro state.</summary>
		/// <param name="RapidProState"> The RapidPro State.</param>
		public RapidProStateLED(torneTec.PlatformManagement.Automation.RapidProState RapidProState)
		{
			m_RapidProState = RapidProState;
		}

		/// <summary>
		/// The display always reports exactly one cell, so the index arguments of GetColor and
		/// GetString are ignored.
		/// </summary>
		public int Count
		{
			get
			{
				return 1;
			}
		}

		public torneTec.Visualization.PropertyGrid.CellAlignment CellAlignment
		{
			get
			{
				return torneTec.Visualization.PropertyGrid.CellAlignment.Default;
			}
		}

		public torneTec.Visualization.PropertyGrid.ImageTextRelation ImageTextRelation
		{
			get
			{
				return torneTec.Visualization.PropertyGrid.ImageTextRelation.Default;
			}
		}

		/// <summary>
		/// Example: RP_RPROSTATE_INITIALIZED gives gray and RP_RPROSTATE_NOLINKAGEERROR gives
		/// green. Every other value, including one that has no named member, falls through to red.
		/// </summary>
		public System.Drawing.Color GetColor(int index)
		{
			switch (m_RapidProState)
			{
				case torneTec.PlatformManagement.Automation.RapidProState.RP_RPROSTATE_INITIALIZED:
					return Color.Gray;
				case torneTec.PlatformManagement.Automation.RapidProState.RP_RPROSTATE_NOLINKAGEERROR:
					return Color.Green;
				default:
					return Color.Red;
			}
		}

		public string GetString(int index)
		{
			// The text is the enum member's name. Enum.GetName returns null when the stored value
			// matches no named member.
			return Enum.GetName(m_RapidProState.GetType(), m_RapidProState);
		}

	}

	/// <summary>
	/// Represents the routing state.
	/// </summary>
	public class RapidProRoutingStateLED : torneTec.Visualization.PropertyGrid.ILedDisplay
	{
		/// <summary>
		/// Holds the routing state captured at construction; the display does not update after
		/// that.
		/// </summary>
		private RapidProRoutingState m_RoutingState;

		/// <summary>Represents the routing state as an LED.</summary>
		/// <param name="RoutingState"> rapidPro routing state.</param>
		public RapidProRoutingStateLED(RapidProRoutingState RoutingState)
		{
			m_RoutingState = RoutingState;
		}

		/// <summary>
		/// One cell only, the same as RapidProStateLED.
		/// </summary>
		public int Count
		{
			get
			{
				return 1;
			}
		}

		public torneTec.Visualization.PropertyGrid.CellAlignment CellAlignment
		{
			get
			{
				return torneTec.Visualization.PropertyGrid.CellAlignment.Default;
			}
		}

		public torneTec.Visualization.PropertyGrid.ImageTextRelation ImageTextRelation
		{
			get
			{
				return torneTec.Visualization.PropertyGrid.ImageTextRelation.Default;
			}
		}

		/// <summary>
		/// RP_RPROSTATE_UNKNOWN maps to gray and RP_RPROSTATE_OK maps to green. Any other routing
		/// value is drawn red.
		/// </summary>
		public System.Drawing.Color GetColor(int index)
		{
			switch (m_RoutingState)
			{
				case torneTec.PlatformManagement.Automation.RapidProRoutingState.RP_RPROSTATE_UNKNOWN:
					return Color.Gray;
				case torneTec.PlatformManagement.Automation.RapidProRoutingState.RP_RPROSTATE_OK:
					return Color.Green;
				default:
					return Color.Red;
			}
		}

		public string GetString(int index)
		{
			// Returns the member name of the routing state, or null for a value with no name in
			// RapidProRoutingState.
			return Enum.GetName(m_RoutingState.GetType(), m_RoutingState);
		}

	}
	#endregion
}
