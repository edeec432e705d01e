using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace TalnoZa.ToolTips
{
    /// <summary>
    /// Keeps a set of ToolTip instances per key, so several tips can be shown on one control at
    /// once. Keys are the Control or Component passed to Add.
    /// </summary>
    public class MultipleToolTips : Component
    {
        #region Component Designer generated code		
		private IContainer components;

		#endregion
        #region [ Propries ]

        /// <summary>
        /// Maps a Control or Component key to a ToolTip[]. Each ToolTip carries its TipInfo in Tag,
        /// which ShowAll reads back.
        /// </summary>
        private readonly Hashtable mobjTipsMap = new Hashtable();

        #endregion

        #region [ Constructor ]

        /// <summary>
        /// Inicio do componente
        /// </summary>
        public MultipleToolTips()
        {
            // Outside the designer, construction fails with InvalidProgramException unless the
            // registration reports valid. Only this overload performs the check.
            if (!DesignMode && !(TalnoZa.Security.Registration.Instance.IsValid))
                throw new InvalidProgramException();

            InitializeComponent();
        }

        /// <summary>
        /// Designer overload: the component joins the given container. A null container throws
        /// before InitializeComponent runs.
        /// </summary>
        public MultipleToolTips(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///

            container.Add(this);
            InitializeComponent();
        }

        #endregion

        #region [ Public Methods ]

        #region [ CreateToolTips ]

        /// <summary>
        /// A single tip shown at Point.Empty, the control's own origin.
        /// </summary>
        private ToolTip[] CreateToolTip(Control wnd, string tooltipText)
        {
            ToolTip tt = new ToolTip();
            tt.Tag = new TipInfo(tooltipText, Point.Empty);
            return new ToolTip[] { tt };
        }

        /// <summary>
        /// One ToolTip per TipInfo, in the given order. An empty array yields an empty tip set,
        /// which later shows nothing.
        /// </summary>
        private ToolTip[] CreateToolTip(Control wnd, params TipInfo[] tipInfos)
        {
            List<ToolTip> tips = new List<ToolTip>();
            ToolTip tt;
            foreach (TipInfo ti in tipInfos)
            {
                tt = new ToolTip();
                tt.Tag = ti;
                tips.Add(tt);
            }
            return tips.ToArray();
        }

        private ToolTip[] CreateToolTip(Component component, string tooltipText)
        {
            ToolTip tt = new ToolTip();
            tt.Tag = new TipInfo(tooltipText, Point.Empty);
            return new ToolTip[] { tt };
        }

        #endregion

        #region [ Add ]

        /// <summary>
        /// Adiciona um TIP a um componente do tipo Component. 
        /// </summary>
        /// <param name="component">
        /// Componente a adicionar TIP.
        /// </param>
        /// <param name="tooltipText">
        /// Tip a ser exibido.
        /// </param>
        public void Add(Component component, string tooltipText)
        {
            // Only one tip set per key is allowed; call Remove first to replace it.
            if (mobjTipsMap.Contains(component))
                throw new System.InvalidOperationException("Já existe um tip para este controle. Para inserir outro, remova o anterior.");

            // The tip is stored against the component. ShowAll and HideAll resolve every key to a
            // Control and throw InvalidOperationException for any key that is not one.
            ToolTip[] tts = CreateToolTip(component, tooltipText);
            mobjTipsMap[component] = tts;
        }

        /// <summary>
        /// Adiciona um TIP a um controle
        /// </summary>
        /// <param name="wnd">
        /// Controle a adicionar TIP.
        /// </param>
        /// <param name="tooltipText">
        /// Tip a ser exibido.
        /// </param>
        public void Add(Control wnd, string tooltipText)
        {
            // Add throws if the control already has tips, so adding twice to the same control
            // never replaces the existing set.
            if (mobjTipsMap.Contains(wnd))
                throw new System.InvalidOperationException("Já existe um tip para este controle. Para inserir outro, remova o anterior.");

            ToolTip[] tts = CreateToolTip(wnd, tooltipText);
            mobjTipsMap[wnd] = tts;
        }

        /// <summary>
        /// Adiciona um conjunto de TIPs a um controle
        /// </summary>
        /// <param name="wnd">
        /// Controle a adicionar TIPs
        /// </param>
        /// <param name="tipInfos">
        /// Conjunto de TIPS a serem adicionados
        /// </param>
        public void Add(Control wnd, params TipInfo[] tipInfos)
        {
            // The same duplicate rule applies to the multi-tip overload; the whole set is
            // registered under a single key.
            if (mobjTipsMap.Contains(wnd))
                throw new System.InvalidOperationException("Já existe um tip para este controle. Para inserir outro, remova o anterior.");

            ToolTip[] tts = CreateToolTip(wnd, tipInfos);
            mobjTipsMap[wnd] = tts;
        }

        #endregion

        #region [ Remove ]

        /// <summary>
        /// Remove o TIPs de um controle
        /// </summary>
        /// <param name="wnd">
        /// Controle para remover o tip
        /// </param>
        public void Remove(Control wnd)
        {
            // An unknown control indexes to null, so removing it does nothing.
            ToolTip[] tts = (ToolTip[])mobjTipsMap[wnd];
            if (tts != null)
            {
                // Tips are hidden before the entry is dropped; once the entry is removed, no
                // reference to them remains here to hide them later.
                foreach(ToolTip tt in tts)
                    tt.Hide(wnd);
                mobjTipsMap.Remove(wnd);
            }
        }

        /// <summary>
        /// Remove todos os controles e tips
        /// </summary>
        public void Clear()
        {
            // Tips are hidden first, while the map still holds them. Clearing first would leave
            // them on screen.
            this.HideAll();
            this.mobjTipsMap.Clear();
        }

        #endregion

        #region [ IsControlVisible ]

        /// <summary>
        /// Verifica se um controle está visível no container
        /// </summary>
        /// <param name="control">
        /// Controle para verificar se está visível
        /// </param>
        /// <returns>
        /// Indica se o controle está visível
        /// </returns>
        public bool IsControlVisible(Control control)
        {
            // Walks every ancestor. The control counts as visible only if its screen rectangle
            // lies fully inside each ancestor's rectangle.
            Control parent;
            for (parent = control.Parent; parent != null; parent = parent.Parent)
            {
                Rectangle parentRect = parent.RectangleToScreen(new Rectangle(Point.Empty, parent.Size));
                Rectangle rect = control.RectangleToScreen(new Rectangle(Point.Empty, control.Size));
                // Intersect clips a copy of rect to the parent, so it differs from rect only when
                // part of the control was outside.
                Rectangle clipped = Rectangle.Intersect(rect, parentRect);
                // ignora o pnlContainer interno
                if (parent.Name != "pnlContainer" && clipped != rect)
                    return false;
            }
            // A control with no parent is always reported visible.
            return true;
        }

        #endregion

        #region [ ShowAll ]

        /// <summary>
        /// Exibe todos Tips dos controles adicionados
        /// </summary>
        public void ShowAll()
        {
            // Tips on controls that are clipped by an ancestor stay hidden. Each tip is placed at
            // its TipInfo.Position, relative to the control.
            foreach (object key in mobjTipsMap.Keys)
            {
                Control wnd = key as Control;
                Component component = key as Component;
                // Both casts yield the key itself, so this is the same lookup as mobjTipsMap[key].
                ToolTip[] tts = (ToolTip[])mobjTipsMap[wnd ?? (Object)component];
                Control control = this.ExtractControl(wnd ?? (Object)component);
                if (this.IsControlVisible(control))
                {
                    foreach(ToolTip tt in tts)
                    {
                        TipInfo ti = (TipInfo)tt.Tag;
                        // Show without a duration keeps the tip up until it is hidden.
                        tt.Show(ti.Text, control, ti.Position);
                    }
                }
            }
        }

        #endregion

        #region [ HideAll ]

        /// <summary>
        /// Esconde todos os tips dos controles
        /// </summary>
        public void HideAll()
        {
            // The key is only read here, never removed. This loop is what lets Clear call it
            // before emptying the map.
            foreach (object key in mobjTipsMap.Keys)
            {
                Control wnd = key as Control;
                Component component = key as Component;
                ToolTip[] tts = (ToolTip[])mobjTipsMap[wnd ?? (Object)component];
                Control control = ExtractControl(wnd ?? (Object)component);
                foreach(ToolTip tt in tts)
                    tt.Hide(control);
            }
        }

        #endregion

        #region [ ExtractControl ]

        /// <summary>
        /// Accepts only a Control; any other object, including a plain Component, throws.
        /// </summary>
        private Control ExtractControl(Object input)
        {
            if (input is Control)
                return (Control)input;
            else
                throw new System.InvalidOperationException("Erro ao tentar extrair controle do objeto, o objeto deve ser do tipo Component ou Control");
        }

        #endregion

        #endregion

        #region [ Component Designer Support Methods ]
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }

    
    /// <summary>
    /// Classe que encapsula um tip e sua posição
    /// </summary>
    public class TipInfo
    {
        #region [ Propries ]

        /// <summary>
        /// A parameterless TipInfo has empty text and sits at the control's origin.
        /// </summary>
        private Point mobjPosition = Point.Empty;
        private string mstrText = string.Empty;

        #endregion

        #region [ Constructor ]
        /// <summary>
        /// Cria um TipInfo vasio
        /// </summary>  
        public TipInfo()
        {

        }

        /// <summary>
        /// Cria um TipInfo com um texto e uma posição
        /// </summary>
        /// <param name="text">
        /// Texto a ser exibido
        /// </param>
        /// <param name="position">
        /// Posição do tip em relação ao controle
        /// </param>
        public TipInfo(string text, Point position)
        {
            // Text is stored as given; null is not replaced.
            this.mstrText = text;
            this.mobjPosition = position;
        }

        #endregion

        #region [ Public Methods ]
        /// <summary>
        /// Texto a ser exibido
        /// </summary>
        public string Text
        {
            get
            {
                return mstrText;
            }
            set
            {
                this.mstrText = value;
            }
        }

        /// <summary>
        /// Posição do Tip em relação ao controle
        /// </summary>
        public Point Position
        {
            get
            {
                return mobjPosition;
            }
            set
            {
                this.mobjPosition = value;
            }
        }

        #endregion
    }
}
