/*
 * An editor row for a product movement: the user picks a product and enters a quantity, and a
 * binder moves both between the boxes and a ProductMovimentationModel. The constructor runs
 * InitializeComponent first, because InitialLoad and the binder use the boxes it creates. When a
 * scale-type keyboard is configured, InitialLoad registers this editor as its observer. Keystrokes
 * then collect in _strNumber until Enter, and the digits are looked up as a product barcode.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.BoutiquePlugin.Models;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Interfaces;
using Caldazo.Academy.Lib.Util;
using Caldazo.Interaction.Lib.Interaction.Editors;
using TalnoZa.KurupiText;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.BoutiquePlugin.Interactions.Editors
{
    public partial class ProductMovimentationEditor : DynamicInteractionEditor, IKeyboardIdentifier
    {

        public ProductMovimentationEditor()
        {
            InitializeComponent();
            InitialLoad();
            InitializeBinder();
        }

        /// <summary>
        /// Saving needs a selected product that no other live row already uses, and a quantity that
        /// is not zero. ToDecimal is given 0 as its fallback, so text it cannot convert also fails
        /// that check.
        /// </summary>
        private void InitializeBinder()
        {
            var binder = CreateBinder<ProductMovimentationModel>();

            binder.Bind(ktbProduct)
                .OnLoad((box, model) => box.SetSelectedItem(model.ProductDescription, model.ProductId))
                .OnSave((box, model) =>
                {
                    model.ProductId = box.SelectedValue.ToInt64();
                    model.ProductDescription = box.Text;
                })
                    .Validate(box => box.SelectedItem != null, "Selecione uma Produto !")
                    .Validate(box =>
                    {
                        var pk = box.SelectedValue.ToInt64();

                        var hasEqualValue = HasSameValue(pk);

                        return !hasEqualValue;

                    }, "Produto já lançado");


            binder.Bind(ktbQuantity)
                .OnLoad((box, model) => box.Text = model.Quantity.ToString())
                .OnSave((box, model) => model.Quantity = box.Text.ToDecimal(0))
                .Validate(box => box.Text.ToDecimal(0) != 0, "Coloque uma quantidade válida !");
        }

        /// <summary>
        /// Checks the parent queue's rows for the same product, skipping deleted and empty rows. A
        /// row whose model is not a ProductMovimentationModel never counts as a match.
        /// </summary>
        private bool HasSameValue(long productId)
        {
            var result = ParentInteractionQueue.Items
                .Where(x => !x.IsDeleted)
                .Any(x =>
                {
                    if (!x.IsEmpty)
                    {
                        var model = x.GetModel() as ProductMovimentationModel;

                        if (model != null)
                            return model.ProductId == productId;
                    }

                    return false;
                });

            return result;
        }

        /// <summary>
        /// Resets both boxes when the row is cleaned up.
        /// </summary>
        protected override void OnCleanup()
        {
            ktbProduct.ClearSelection();
            ktbQuantity.Clear();
        }

        /// <summary>
        /// Uses the first keyboard of Scale type. ProviderName is set only in that case, and the
        /// Designer's Dispose unregisters the observer only when ProviderName is not null.
        /// </summary>
        protected void InitialLoad()
        {
            var sellers = Keyboard.SelectAll();

            var keyboard = sellers.FirstOrDefault(kb => kb.KeyboardType == (int)Enums.KeyboardTypes.Scale);

            if (keyboard != null)
            {
                ProviderName = keyboard.ProviderName;

                Devices.Instance.Manager.RegisterKeyboardObserver(this);
            }
        }

        /// <summary>
        /// Keeps only digits and converts them, so "ab12-3" gives 123. Text with no digits leaves
        /// an empty string, which makes Convert throw and returns 0, and a digit run too long for a
        /// long also returns 0.
        /// </summary>
        private long GetCleanCode(string strNumber)
        {
            if (string.IsNullOrEmpty(strNumber))
            {
                return 0;
            }
            var strCode = string.Empty;
            foreach (var chr in strNumber)
            {
                if ("1234567890".IndexOf(chr) >= 0)
                {
                    strCode = strCode + chr;
                }
            }
            try
            {
                return Convert.ToInt64(strCode);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Collects the characters of the barcode being read. It starts as null, which += treats as
        /// empty, and Enter resets it.
        /// </summary>
        private string _strNumber;
        public void SendKey(KeyboardHook.KeyboardWatcherArgs e)
        {
            // BeginInvoke queues the work on the control's thread, so the buffer and the boxes are
            // only changed there.
            BeginInvoke(new Action(() =>
            {

                switch (e.KeyPressed)
                {
                    //Checks if the key pressed is enter
                    case Keys.Return:
                        {
                            //Enter finishes the barcode read.
                            var barcode = GetCleanCode(_strNumber);

                            _strNumber = string.Empty;

                            var product = Product.GetByBarCode(barcode);

                            // The text follows the query's "description - barcode" format, and the
                            // product id is used as the selected value.
                            ktbProduct.SetSelectedItem(product.Description + " - " + product.BarCode, product.Id);

                            // Moves focus to the quantity box so the quantity is entered next.
                            ActiveControl = ktbQuantity;

                            ktbQuantity.Focus();

                            break;
                        }
                    default:
                        {
                            //append the char read.
                            _strNumber += e.KeyChar;
                            break;
                        }
                }
            }));
        }
            
            /// <summary>
            /// Holds the scale's provider name; it is null when no scale keyboard was found.
            /// </summary>
            public string ProviderName { get; set; }
    }
}
