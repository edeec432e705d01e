/*
 * Binds an address form (street, district, city, state and CEP) to properties and keeps it in step
 * with a postal-code lookup. Typing an eight-digit CEP queues ThreadByZipCode, which fills street,
 * district, city and state. Validating street, city or state runs ThreadByAddress, which fills the
 * CEP. Both lookups run off the UI thread and write back through Invoke, and they share the
 * _findByCep flag. When built with a PersonInfoUserControl, picking a person there copies that
 * person's address in.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.SubSections;
using TalnoZa;

namespace Caldazo.Academy.Lib.Sections.Controls
{
	public partial class PersonAddressInfoUserControl : UserControl
	{
		public string Address
		{
			get
			{
				return htbAddress.Text;
			}

			set
			{
				htbAddress.Text = value;
			}
		}

		/// <summary>
		/// Returns the selected dropdown item's id when it is above 0. Otherwise it returns the id
		/// of the first district whose description matches the typed text, or 0 if none matches.
		/// The setter writes only the description, and an id of 0 clears the box.
		/// </summary>
		public Int64 DistrictId
		{
			get
			{
				Int64 intDistrictId = DataConvert.ToInt64(htbDistrict.SelectedValue);
				if (intDistrictId > 0)
				{
					return intDistrictId;
				}

				var lstDistricts = District.SelectByDescription(htbDistrict.Text);
				if (lstDistricts.Count > 0)
				{
					return lstDistricts[0].Id;
				}

				return 0;
			}

			set
			{
				htbDistrict.Text = value == 0 ? string.Empty : new District(value).Description;
			}
		}

		public string DistrictDescription
		{
			get
			{
				return htbDistrict.Text;
			}
			set
			{
				htbDistrict.Text = value;
			}
		}

		public string City
		{
			get
			{
				return htbCity.Text;
			}

			set
			{
				htbCity.Text = value;
			}
		}

		/// <summary>
		/// The getter reads the selected item rather than Text, so text typed without a matching
		/// selection reads back as empty. The setter writes Text only.
		/// </summary>
		public string State
		{
			get
			{
				return htbState.SelectedItem == null ? string.Empty : htbState.SelectedItem.Text;
			}

			set
			{
				htbState.Text = value;
			}
		}

		public string Cep
		{
			get
			{
                // Strips the mask separators, so "12345-678" reads back as "12345678".
                return htbCep.Text.Replace("-","").Replace(" ","");
			}

			set
			{
				htbCep.Text = value;
			}
		}

		/// <summary>
		/// Kept only in this field; no control on this form shows it.
		/// </summary>
		private string _mail = string.Empty;

		public string Mail
		{
			get
			{
                return _mail;
			}

			set
			{
				_mail = value;
			}
		}

		public PersonAddressInfoUserControl()
		{
			InitializeComponent();
			FillState();
		}

		public PersonAddressInfoUserControl(PersonInfoUserControl personInfoUserControl)
		{
			InitializeComponent();
			FillState();
			// Picking a person in the given control runs the handler below, which refills these
			// fields.
			personInfoUserControl.ChangePersonSelected += personInfoUserControl_ChangePersonSelected;
		}

		/// <summary>
		/// htbCep_KeyUp starts a CEP lookup only while this is true; ThreadByAddress clears it
		/// around its own write to the CEP box.
		/// </summary>
		private bool _findByCep = true;

		// Evento para buscar endereço, quando selecionado uma pessoa pelo informações basicas
		private void personInfoUserControl_ChangePersonSelected(Person person)
		{
			Address = person.Address;
			DistrictDescription = new District(person.DistrictId).Description;
			City = person.City;
			State = person.State;
			Cep = person.Cep;
		}


		public void ClearFields()
		{
            htbAddress.Clear();
            htbDistrict.Clear();
            htbCity.Clear();
            htbState.Clear();
            htbCep.Clear();
		}

		protected void FillState()
		{
			htbState.Items.Add(new HyperTextItem("AL"));
			htbState.Items.Add(new HyperTextItem("AM"));
			htbState.Items.Add(new HyperTextItem("AP"));
			htbState.Items.Add(new HyperTextItem("BA"));
			htbState.Items.Add(new HyperTextItem("CE"));
			htbState.Items.Add(new HyperTextItem("DF"));
			htbState.Items.Add(new HyperTextItem("ES"));
			htbState.Items.Add(new HyperTextItem("GO"));
			htbState.Items.Add(new HyperTextItem("MA"));
			htbState.Items.Add(new HyperTextItem("MG"));
			htbState.Items.Add(new HyperTextItem("MS"));
			htbState.Items.Add(new HyperTextItem("MT"));
			htbState.Items.Add(new HyperTextItem("PA"));
			htbState.Items.Add(new HyperTextItem("PB"));
			htbState.Items.Add(new HyperTextItem("PE"));
			htbState.Items.Add(new HyperTextItem("PI"));
			htbState.Items.Add(new HyperTextItem("PR"));
			htbState.Items.Add(new HyperTextItem("RJ"));
			htbState.Items.Add(new HyperTextItem("RN"));
			htbState.Items.Add(new HyperTextItem("RS"));
			htbState.Items.Add(new HyperTextItem("RO"));
			htbState.Items.Add(new HyperTextItem("RR"));
			htbState.Items.Add(new HyperTextItem("SC"));
			htbState.Items.Add(new HyperTextItem("SE"));
			htbState.Items.Add(new HyperTextItem("SP"));
			htbState.Items.Add(new HyperTextItem("TO"));
		}

		/// <summary>
		/// Shows the district table in a modal dialog owned by this control; the using block
		/// disposes the dialog once ShowDialog returns.
		/// </summary>
		protected virtual void OnDisctricLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			using (var frmTable = new DlgSubTableContainer())
			{
				var tblDistrict = new DistrictSubTableControl();
				frmTable.InnerControl = tblDistrict;
				frmTable.Text = string.Format("Bairros...");
				frmTable.ShowDialog(this);
			}
		}

		// Thread para localizar e completar o formulario por meio do CEP
		void ThreadByZipCode()
		{
			MethodInvoker updateControls = null;
			var objZipCodeFinder = new ControlsLib.ZipCode.ZipCodeFinder { ZipCode = htbCep.Text };

			try
			{
				if (objZipCodeFinder.LoadByZipCode())
				{
					if (updateControls == null)
						updateControls = delegate
						{
							// Algumas vezes o WEB Service me retorna endereços que não ajudam
							// Caso ele nao tenha nada no endereco, nao  preenche. :[
							var lstStr = objZipCodeFinder.Address.Split(' ');

							// Caso mais de 1 palavra (com mais de 2 caractere) esteja nos dois endereços, considera igual
							int intQtd = lstStr.Where(strWord => strWord.Length > 2).Count(strWord => htbAddress.Text.ToLower().IndexOf(strWord.ToLower(), StringComparison.Ordinal) > -1);

							// intQtd counts the finder's words longer than two characters that
							// appear in the current address, ignoring case. Against "rua das
							// flores 10", the finder text "Rua das Flores" matches three words, so
							// the typed address is kept. Against "Av Brasil" nothing matches, and
							// a non-empty finder address replaces it.
							if (intQtd < 2 && objZipCodeFinder.Address != String.Empty)
								htbAddress.Text = objZipCodeFinder.Address;

							if (objZipCodeFinder.District != String.Empty)
								htbDistrict.Text = objZipCodeFinder.District;

							if (objZipCodeFinder.City != String.Empty)
								htbCity.Text = objZipCodeFinder.City;

							if (objZipCodeFinder.Uf != String.Empty)
								htbState.Text = objZipCodeFinder.Uf;
						};

					// Invoke blocks this worker until the delegate has run on the UI thread, which
					// owns the controls.
					Invoke(updateControls);
				}
			}
			catch { }
		}

		void ThreadByAddress()
		{
			Action updateControls = null;
			var objZipCodeFinder = new ControlsLib.ZipCode.ZipCodeFinder { Address = htbAddress.Text, City = htbCity.Text, Uf = htbState.Text };

			try
			{
				if (objZipCodeFinder.LoadByAddress())
				{
					if (updateControls == null)
						updateControls = delegate
						{
							_findByCep = false;
							// The CEP is replaced only when the found code is not already
							// contained in the box text.
							if (htbCep.Text.IndexOf(objZipCodeFinder.ZipCode, StringComparison.Ordinal) < 0)
								htbCep.Text = objZipCodeFinder.ZipCode;
							_findByCep = true;
						};

					Invoke(updateControls);
				}
			}
			catch { }
		}

		private void HtbAddressValidated(object sender, EventArgs e)
		{
            // Address and city validation each start a dedicated thread, while state validation
            // queues a pool work item; all three run the same lookup.
            new System.Threading.Thread(new System.Threading.ThreadStart(ThreadByAddress)).Start();
		}

		private void HtbCityValidated(object sender, EventArgs e)
		{
            new System.Threading.Thread(new System.Threading.ThreadStart(ThreadByAddress)).Start();
		}

		private void HtbStateValidated(object sender, EventArgs e)
		{
			System.Threading.ThreadPool.QueueUserWorkItem(delegate
											  {
												  ThreadByAddress();
											  });
		}

		private int CountNumbes(string strValue)
		{
			return strValue.Count(ch => "1234567890".IndexOf(ch) > -1);
		}

		private void htbCep_KeyUp(object sender, KeyEventArgs e)
		{
			// Counts the digits in the masked text. "12345-67" gives 7 and queues nothing, while
			// "12345-678" gives 8 and queues ThreadByZipCode, provided _findByCep is true.
			if (CountNumbes(htbCep.Text) == 8 && _findByCep)
				System.Threading.ThreadPool.QueueUserWorkItem(delegate
																{
																	ThreadByZipCode();
																});
		}
	}
}
