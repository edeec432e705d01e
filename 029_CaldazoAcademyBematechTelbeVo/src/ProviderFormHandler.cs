/*
 * A hidden, zero-size form whose thread carries out print jobs for a Bematech printer through the
 * MP2032 library. Print posts each job with BeginInvoke, so jobs run one after another on the
 * form's thread, and the form's handle must exist before Print is called. Each job sets the
 * printer model from the provider's model name, opens the port (the provider's IP when the port is
 * "ETHERNET"), sends every PrintPart with or without formatting, feeds or cuts the paper, and
 * closes the port. Setting IsRunning to false closes the form, and RenderPrintPartsToImage lays
 * the same parts out on a Graphics surface.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Exemplo_MP2032_NãoFiscal;
using Caldazo.Academy.Lib.Print;
using TalnoZa.Utils;

namespace Caldazo.Academy.Bematech.TelbeVo
{
	public partial class ProviderFormHandler : Form
	{
		/// <summary>
		/// Source of the model name, port or IP, left margin and auto-cut flag, which are read
		/// again on every Print job.
		/// </summary>
		private readonly BematechSerialProvider _provider;
		private bool _isRunning;
		private DateTime _lastUpdate;
		private int _retries;
		/// <summary>
		/// Read once from the provider's PrinterFormatting in the constructor; it picks FormataTX
		/// or plain BematechTX for every part.
		/// </summary>
		private bool _hasFormatting;
		private BematechSerialProvider bematechTermicalProvider;
		private TaskScheduler _context;

		public ProviderFormHandler(BematechSerialProvider bematechTermicalProvider)
		{
			_provider = bematechTermicalProvider;
			_lastUpdate = DateTime.Now;
			_hasFormatting = bematechTermicalProvider.PrinterFormatting.To<bool>();
			InitializeComponent();
		}

		/// <summary>
		/// Adds the tool-window extended style so the invisible form stays out of the Alt+Tab list;
		/// the designer already keeps it off the taskbar.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams par = base.CreateParams;
				par.ExStyle |= 0x00000080; // Turn on WS_EX_TOOLWINDOW
				return par;
			}
		}

		public bool IsRunning
		{
			get { return _isRunning; }
			// Setting false posts Close to the form's message queue instead of closing at once, so
			// any thread can set it and the close runs after work already posted.
			set
			{
				_isRunning = value;
				if(!_isRunning)
				{
					BeginInvoke(new MethodInvoker(Close));
				}
			}
		}
		
		/// <summary>Converte o modelo da impressora para o formato do código</summary>
		/// <param name="modeloImp">Modelo da impressora para o qual será convertido o formato.</param>
		/// <returns>Retorna o modelo (Padrão '0').</returns>
		private int GetModelByName(string modeloImp)
		{
			// Names must match exactly and are case-sensitive; any name not listed, including
			// null, keeps 0. For example, "MP 4200 TH" gives 7 but "mp 4200 th" gives 0.
			var model = 0;
			if (modeloImp == "MP 20 CI") { model = 1; }
			else if (modeloImp == "MP 20 MI") { model = 1; }
			else if (modeloImp == "MP 20 TH") { model = 0; }
			else if (modeloImp == "MP 2000 CI") { model = 0; }
			else if (modeloImp == "MP 2000 TH") { model = 0; }
			else if (modeloImp == "MP 2100 TH") { model = 0; }
			else if (modeloImp == "MP 2500 TH") { model = 8; }
			else if (modeloImp == "MP 4000 TH") { model = 5; }
			else if (modeloImp == "MP 4200 TH") { model = 7; }
			return model;
		}

		private void ProviderFormHandler_Load(object sender, EventArgs e)
		{
			// Set through the field and not the IsRunning setter, which only acts on false.
			_isRunning = true;
		}

		public void OpenDevice()
		{ 
		}

		public void CloseDevice()
		{
			
		}

		/// <summary>
		/// Splits text into lines that keep their trailing \n, plus a final piece that has none:
		/// "ab\ncd" yields "ab\n" and "cd", while "ab\n" yields only "ab\n".
		/// </summary>
		private static readonly Regex _LINE_REGEX = new Regex(@"([^\n]*\n|.+$)", RegexOptions.Compiled | RegexOptions.Singleline);

		/// <summary>
		/// Returns the Y of the bottom of the last line ended by \n; the height of a final line
		/// with no \n is not added.
		/// </summary>
		private float RenderPrintPartsToImage(Graphics g, IEnumerable<PrintPart> printParts)
		{
			if (g == null) { throw new ArgumentNullException("g"); }
			if (printParts == null) { throw new ArgumentNullException("printParts"); }
			PointF curPos = Point.Empty;
			var first = printParts.FirstOrDefault();
			if (first != null) { curPos = first.Point; }
			var curHeight = 0.0F;
			foreach (var printPart in printParts)
			{
				var font = printPart.Font.GetFont();
				foreach (Match line in _LINE_REGEX.Matches(printPart.Text))
				{
					var text = line.Value;
					// Checked before trimming, because Trim removes the newline that decides
					// whether to wrap.
					var newLine = text.Any(c => c == '\n');
					text = text.Trim('\r', '\n');              // Remove \r \n
					g.DrawString(text, font, Brushes.Black, curPos);
					// A blank line is measured as a space so it still moves Y down by one font
					// height, though nothing is drawn for it.
					if (TalnoZa.Utils.String.IsEmpty(text))
					{
						if (newLine)
						{
							text = " ";
						}
					}
					var textSize = g.MeasureString(text, font);
					// A line is as tall as its tallest piece: pieces 12 and 18 high move Y down by
					// 18.
					curHeight = Math.Max(curHeight, textSize.Height);
					curPos.X += textSize.Width;
					if (newLine)
					{
						// Wrapped lines start again at X 0, not at the first part's X.
						curPos.X = 0;
						curPos.Y += curHeight;
						curHeight = 0.0f;
					}
				}
			}
			return curPos.Y;
		}

		internal void Print(List<PrintPart> printParts, string title)
		{
			// Font size code passed to FormataTX for every part.
			var tLetra = 2;
            var italico = 0;
            var sublinhado = 0;
            var expandido = 0;
            var enfatizado = 0;
            
			// All printer I/O runs later on the form's thread, so Print returns before anything is
			// sent.
			this.BeginInvoke(new MethodInvoker(() => {

				var stb = new StringBuilder();
				try
				{
					// Any exception from setup or sending is caught here and not passed on, and
					// the finally below still closes the port.
					try
					{
			        MP2032.ConfiguraModeloImpressora(GetModelByName(_provider.PrinterModel));
			        if (_provider.Port == "ETHERNET")
			        {
			            MP2032.IniciaPorta(_provider.PrinterIp);
			        }
			        else
			        {
			            MP2032.IniciaPorta(_provider.Port);
			        }						
					
					

					var first = true;
			        foreach (var printPart in printParts)
			        {
			            // Style flags are worked out again for each part from its FontStyle bits.
			            enfatizado = HasFontStyle(printPart.Font.FontStyle, FontStyle.Bold);
			            sublinhado = HasFontStyle(printPart.Font.FontStyle, FontStyle.Underline);
			            italico = HasFontStyle(printPart.Font.FontStyle, FontStyle.Italic);
			            // Text is expanded when Size is 13 or more or FontFactor is 1.5 or more,
			            // and expanded text loses bold, underline and italic. For example, size 14
			            // bold gives expandido 1 and enfatizado 0.
			            expandido = Convert.ToInt32(printPart.Font.Size >= 13);
			            if (printPart.Font.FontFactor >= 1.5) {
			                expandido = 1;
			            }
			            if (expandido == 1) {
			                enfatizado = sublinhado = italico = 0;
			            }
			            var str = printPart.Text.Replace('º', '.');
                        // Spaces go before the first part and after every \r\n inside each part,
                        // but a bare \n gets none. With LeftMargin 3, "A\r\nB" becomes "   A\r\n
                        // B".
                        if (_provider.LeftMargin > 0)
                        {
                            var margin = string.Empty;
                            margin = margin.PadRight(_provider.LeftMargin);
                            if (first)
                            {
                                str = margin + str;
                            }
                            str = str.Replace("\r\n", "\r\n" + margin);
                        }
                        first = false;
						
						
						stb.Append(str);

			            if (_hasFormatting)
						{
			                MP2032.FormataTX(str, tLetra, italico, sublinhado, expandido, enfatizado);			            	
			            }
						else
						{
								Exemplo_MP2032_NãoFiscal.MP2032.BematechTX(str);

						}
			        }
			        // Two line feeds end the output. AutoCut then chooses between six more feeds
			        // and a guillotine cut.
			        MP2032.BematechTX("\r\n\r\n");
                    if (!_provider.AutoCut)
                    {
                        MP2032.BematechTX("\r\n\r\n\r\n\r\n\r\n\r\n");
                    } else {
						MP2032.AcionaGuilhotina(0);
					}

					}
					catch
					{
					}
				}
				finally
				{
						// Runs after a failed open or send as well, so each job leaves the port
						// closed.
						MP2032.FechaPorta();
				}
	
			}));


		}

		/// <summary>
		/// Returns 1 when any bit of style is set in flags and 0 otherwise; flags 3 (Bold|Italic)
		/// gives 1 for Italic and 0 for Underline.
		/// </summary>
		private static int HasFontStyle(int flags, FontStyle style)
		{
			var has = (flags & (int)style) > 0;
			return Convert.ToInt32(has);
		}


		
	}
}
