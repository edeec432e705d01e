/*
 * Exposes the e-mail, home phone and cellphone boxes as string properties. When built with a
 * PersonInfoUserControl, it refills them from each person selected there.
 */
using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.Lib.Sections.Controls
{
	public partial class PersonContactInfoUserControl : UserControl
    {
		private Person mobjPerson;

        public String Mail
        {
            get
            {
                return htbMail.Text.ToLower();
            }

            set
            {
                htbMail.Text = value;
            }
        }


        public String Phone
        {
            get
            {
                return htbPhone.Text;
            }

            set
            {
                htbPhone.Text = value;
            }
        }


        public String CellPhone
        {
            get
            {
                return htbCellphone.Text;
            }

            set
            {
                htbCellphone.Text = value;
            }
        }

		public PersonContactInfoUserControl(PersonInfoUserControl personInfoUserControl)
		{
			InitializeComponent();
			personInfoUserControl.ChangePersonSelected += personInfoUserControl_ChangePersonSelected;
		}

		public PersonContactInfoUserControl()
		{
			InitializeComponent();
		}

		// Evento para preencher o contato, quando selecionado uma pessoa pelo informações basicas
		private void personInfoUserControl_ChangePersonSelected(Person person)
		{
			// Copies only the contact fields. Mail goes through the setter unchanged and is
			// lowercased only when read back.
			Phone = person.Phone;
			CellPhone = person.CellPhone;
			Mail = person.Mail;
		}

	    public void ClearFields()
	    {
	        htbPhone.Clear();
	        htbCellphone.Clear();
	        htbMail.Clear();
	    }
    }
}
