/*
 * Keeps one shared registry of keyboard providers, keyed by the Id of their equipment record.
 * Initialize reads the enabled keyboard records and keeps those that AllDevicesManager confirms
 * belong to this owner. AddProvider creates each one by class name, then Initialize starts them
 * all. Code events from the providers pass through CodeEntered under a lock and are raised again
 * as OnKeyboardEntered. Terminate stops the providers but leaves them registered.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Keyboard
{
	public class KeyboardManager
	{
		private readonly Dictionary<long, IKeyboardProvider> _keyboardProviderList = new Dictionary<long, IKeyboardProvider>();

		public event EventHandler<EventArgs> OnKeyboardEntered;
		public event EventHandler<CodeEventArgs> OnKeyboardVerification;

		public class CodeEventArgs : EventArgs
		{
			public long Code { get; set; }
			public IKeyboardProvider Provider { get; set; }

			public void Dispose()
			{
				
			}
		}


		/// <summary>
		/// Only the members marked DataMember take part in data contract serialization.
		/// </summary>
		[DataContractAttribute]
		public class UpdateFingerPrintArgs : EventArgs
		{
			[DataMember]
			public FingerPrint FingerPrint { get; set; }
			[DataMember]
			public EnumFingerPrintAction FingerPrintAction { get; set; }
		}

		#region Singleton Pattern

		private static readonly KeyboardManager _instance;

		public static KeyboardManager Instance
		{
			get { return _instance; }
		}

		/// <summary>
		/// The CLR runs the static constructor once, so every caller of Instance shares one
		/// manager.
		/// </summary>
		static KeyboardManager()
		{
			_instance = new KeyboardManager();
		}

		#endregion

		public bool ProviderExists(long lngProviderId)
		{
			return _keyboardProviderList.ContainsKey(lngProviderId);
		}

		public void AddProvider(Caldazo.Academy.Lib.DataObjects.Keyboard keyboard)
		{
			// A repeated Id is skipped without notice, so the first provider loaded for an Id
			// stays in place.
			if (this.ProviderExists(keyboard.Id))
				return;

            try
			{
				// A loaded object that does not implement IKeyboardProvider becomes null through
				// the 'as' cast and is dropped without error.
				IKeyboardProvider Keyboard = Util.EquipmentUtil.LoadInstance(keyboard.ProviderClass) as IKeyboardProvider;

				if(Keyboard != null)
				{
                    Keyboard.ProviderName = keyboard.ProviderName;
                    Keyboard.ProviderData = keyboard.ProviderData;
					Keyboard.Id = keyboard.Id;
					// The provider is subscribed only after Add succeeds, so a provider that is
					// not in the dictionary never feeds CodeEntered.
					_keyboardProviderList.Add(Keyboard.Id, Keyboard);
					Keyboard.OnCodeEntered += new EventHandler(CodeEntered);
				}
            }
			catch
			{
				// DEIXAR em branco pois não pode haver travamento no sistema por causa de uma coisinha dessas
			}
		}

		public void RemoveProvider(long providerId)
		{
			// Ids of zero or less are rejected, and an unknown Id throws. The provider is stopped
			// before it is removed from the dictionary.
			if (providerId <= 0)
				throw (new ArgumentNullException("providerName"));

			if (!_keyboardProviderList.ContainsKey(providerId))
				throw (new InvalidOperationException(String.Format("O providerId '{0}' não existe na coleção", providerId)));

			_keyboardProviderList[providerId].Stop();
			_keyboardProviderList.Remove(providerId);

		}

		#region ..:: Properties ::..

		public bool HasSuccessfullyInitialized { get; set; }

		public Dictionary<long, IKeyboardProvider> Providers
		{
			get
			{
				return (_keyboardProviderList);
			}
		}

        #endregion

		public void Initialize()
		{
			Caldazo.Academy.Lib.DataObjects.Keyboard.SelectAllEnable().ForEach(fingerPrintReader =>
			{
				if (AllDevicesManager.Instance.VerifyEquipamentOwner(fingerPrintReader.Address, fingerPrintReader.ManagerMode))
					AddProvider(fingerPrintReader);
			});

			// Every provider in the dictionary is started, including any added earlier by a direct
			// AddProvider call.
			foreach (IKeyboardProvider FingerPrintReaderprovider in _keyboardProviderList.Values)
			{
				FingerPrintReaderprovider.Start();
			}

			// The flag is set only after every Start call returns. If a Start call throws, the
			// flag keeps its earlier value.
			this.HasSuccessfullyInitialized = true;
		}

		public void Terminate()
		{
			// Providers stay in the dictionary and stay subscribed, and HasSuccessfullyInitialized
			// is not reset.
			foreach (IKeyboardProvider FingerPrintReaderprovider in _keyboardProviderList.Values)
			{
				FingerPrintReaderprovider.Stop();
			}
		}

		private void CodeEntered(object sender, EventArgs evt)
		{
			// The lock handles one event at a time, and subscribers run while it is held.
			lock(this)
			{
				// Only CodeEventArgs and KeyboardWatcherArgs are forwarded, both unchanged. Any
				// other EventArgs type is dropped.
				if (evt is CodeEventArgs)
				{
					CodeEventArgs args = evt as CodeEventArgs;

					if (this.OnKeyboardEntered != null)
						this.OnKeyboardEntered(sender, args);
				}
				else if (evt is KeyboardHook.KeyboardWatcherArgs)
				{
					KeyboardHook.KeyboardWatcherArgs args = evt as KeyboardHook.KeyboardWatcherArgs;

					if (this.OnKeyboardEntered != null)
						this.OnKeyboardEntered(sender, args);
				}
			}
		}

		private void KeyboardVerification(object sender, EventArgs evt)
		{
			lock(this)
			{
				// Only CodeEventArgs reaches OnKeyboardVerification. Events of any other type are
				// ignored.
				if (evt is CodeEventArgs)
				{
					CodeEventArgs args = evt as CodeEventArgs;

					if (this.OnKeyboardVerification != null)
						this.OnKeyboardVerification(sender, args);
				}
			}
		}


	}
}
