/*
 * Provides a composite editor (caption, read-only text box and "..." button) for picking entries
 * from a named dictionary. Opening the picker builds a frame chosen by Kind, hands it this
 * control's ParamSet with the current SelectedItems, and shows it in a DialogOkCancel; the picker
 * opens from the button, a double-click or a printable key. After OK while editable, ShowForm
 * reads back the list control the frame published under "ListBox", "ListView" or "CheckedListBox",
 * then rebuilds SelectedItems and the text. SelectedItems maps an id to display text: int keys for
 * Simple and CheckBox, id strings for Extended. Kind must be set before ZDictionary, because
 * setting Kind replaces ParamSet.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;

using Mileren.Edr.Client.DataObjects;
using Mileren.Edr.Client.Forms;

namespace Mileren.Edr.Client.Controls
{
  /// <summary>
  /// Поле для выбора элементов справочников
  /// </summary>
  [Bindable(true)]
  public class EditDictionary : ControlBaseDict, IControlDictionary
  {

    #region Fields
    /// <summary>
    /// Decides which frame CreateFrame builds and which branch ShowForm reads; the default is a
    /// single-choice list.
    /// </summary>
    ChoiceKind mChoiseKind =  ChoiceKind.Simple;
    string mDictionary = "";

    /// <summary>
    /// Maps id to display text for the current choice; it is created in the constructor and
    /// replaced only through the SelectedItems setter.
    /// </summary>
    Hashtable mSelectedItems ;

    /// <summary>
    /// A new frame is built by CreateFrame on every opening of the picker, and ShowForm reads the
    /// results from it.
    /// </summary>
    protected FrameBase mFrame = null;
    
    /// <summary>
    /// Dialog from the last opening; EditDictionaryA reads its AttachFrame after OK.
    /// </summary>
    protected DialogOkCancel mForm = null;

    private System.ComponentModel.IContainer components;
    protected TextBox textBox;
    protected Button button;
    protected Label label;
    #endregion

    #region Methods

    /// <summary>
    /// Выбор ввиджета в зависимости от типа выбора.
    /// в этих ифобработчиках можно производить заполнение начальных данных
    /// так нажатие на кнопку вызывается без аргументов поэтому назначение
    /// начального значения обеспечиваем там.а вот KeyPress события принимает 
    /// литеру этим и будем пользоваться.
    /// </summary>
    /// <param name="e">Параметры события</param>
    protected virtual void CreateFrame( EventArgs e )
    {
      mFrame = null;
      switch(mChoiseKind)
      {
        case(ChoiceKind.Simple):
          // Simple and CheckBox frames get ActualityDate in their constructor; button_Click also
          // sets it by property name on every frame kind.
          mFrame = new FrameDictionaryList(ActualityDate);
          break;
        case(ChoiceKind.CheckBox):
          mFrame = new FrameDictionaryCheckList(ActualityDate);
          break;
        // Extended seeds the frame's search box: with the typed character when opened by a
        // keystroke, otherwise with the current text, e.g. pressing "A" starts the search at "A".
        case(ChoiceKind.Extended):
          KeyPressEventArgs kp = e as KeyPressEventArgs;
          if(kp != null)
            mFrame = new FrameDictionaryListEx(kp.KeyChar.ToString());
          else
            mFrame = new FrameDictionaryListEx(textBox.Text);
          break;
      }
    }


    /// <summary>
    /// Отображение значения в зависимости от конфигурации контрола.
    /// </summary>
    protected virtual void ShowForm()
    {
      switch(this.Kind)
      {
        case(ChoiceKind.Simple):
          // Each branch acts only if the frame published its list control under the expected key;
          // otherwise the text and selection stay as they were.
          if (mFrame.ParamSet.Exists("ListBox"))
          {
            this.textBox.Text = "";
            SelectedItems.Clear();
            ListBox listb = mFrame.ParamSet["ListBox"].Value as ListBox;
            if(listb != null)
            {
              // The key is the item's Id parsed to int, e.g. Id "15" is stored as 15 with the
              // item's ToString as its text; with nothing selected, both the text and the
              // selection end up empty.
              IDataClass dcl = listb.SelectedItem as IDataClass;
              if(dcl != null)
              {
                this.textBox.Text = dcl.ToString();
                SelectedItems.Add(int.Parse(dcl["Id"].ToString()), textBox.Text) ;
              }
            }
          }
          break;
        case(ChoiceKind.Extended):
          if (mFrame.ParamSet.Exists("ListView"))
          {
            this.textBox.Text = "";
            SelectedItems.Clear();
            ListView listb = mFrame.ParamSet["ListView"].Value as ListView;
            if(listb != null)
            {
              if(listb.SelectedItems.Count > 0)
              {
                // Columns follow FrameDictionaryListEx.Dictionary: sub-item 1 is the display text
                // and sub-item 2 the Id, so the key here is the Id string, not an int.
                textBox.Text = listb.SelectedItems[0].SubItems[1].Text;
                SelectedItems.Add(listb.SelectedItems[0].SubItems[2].Text, textBox.Text) ;
              }
            }
          }
          break;
        case(ChoiceKind.CheckBox):
          if (mFrame.ParamSet.Exists("CheckedListBox"))
          {
            CheckedListBox listb = mFrame.ParamSet["CheckedListBox"].Value as CheckedListBox;
            textBox.Text = "";
            SelectedItems.Clear();
            if(listb != null)
            {
              string sText="";
              // Each checked item is followed by "; ", e.g. checked items A and B give "A; B; ".
              for(int i = 0; i < listb.CheckedItems.Count; i++)
              {
                IDataClass dcl = listb.CheckedItems[i] as IDataClass;
                sText = sText + dcl.ToString() + "; ";
                SelectedItems.Add(int.Parse(dcl["Id"].ToString()), dcl.ToString());
              }
              textBox.Text = sText;
            }
          }
          break;
      }
    }
    #endregion
    
    #region Properties

    [Browsable(true)]
    public Label Label
    {
      get{return label;}
    }

    /// <summary>
    /// Ширина заголовка поля ввода.
    /// </summary>
    public int LabelWidth
    {
      get{return this.label.Width;}
      // Places the text box 24 px right of the label width and leaves 25 px more on the right;
      // with Width 330 and value 97 it goes to x 121 with width 184.
      set
      {
        label.Width = value;
        this.textBox.Location = new Point(value + 24, textBox.Location.Y);
        this.textBox.Size = new Size( Width - value - 24 - 25 , textBox.Size.Height);
      }
    }

    /// <summary>
    /// Тип выбора, конфигурация контрола.
    /// </summary>
    [Browsable(true)]    
    public ChoiceKind Kind
    {
      get{return this.mChoiseKind;}
      // A new ParamSet discards the "Dictionary" entry that ZDictionary added, so Kind has to be
      // set first.
      set
      {
        this.mChoiseKind = value;
        this.ParamSet = new ParamCollection();
      }
    }

    /// <summary>
    /// Имя справочника для отображения
    /// </summary>
    [Browsable(true)]        
    public string ZDictionary 
    {
      get{ return mDictionary;  }
      // Starts a fresh ParamSet that holds only the dictionary name, which the frames read on
      // load; any earlier entries are dropped.
      set
      {
        mDictionary = value;
        this.ParamSet = new ParamCollection();
        this.ParamSet.Add("Dictionary",mDictionary, false);
        AssignFromDictionary();
      }
    }
    
    /// <summary>
    /// Визуализация закголовка поля ввода.
    /// </summary>
    public bool VisibleCaption
    {
      get{ return label.Visible; }
      set{ label.Visible = value; }
    }

    private void Change(object sender, EventArgs e)
    {
    }

    #endregion //Properties
    
   #region IControlDictionary Members

    /// <summary>
    /// Выбранный элемент
    /// </summary>
    public Hashtable SelectedItems
    {
      get{ return this.mSelectedItems; }
      set{ this.mSelectedItems = value; }
    }

    /// <summary>
    /// Добавление элемента через точку входа.
    /// </summary>
    /// <param name="idx">Ключ влемента</param>
    public virtual void AddItemById(string idx)
    {
      // Only Simple and Extended respond; for CheckBox the call does nothing.
      if (this.Kind == ChoiceKind.Simple || 
          this.Kind == ChoiceKind.Extended)
      {
        SelectedItems.Clear();
        // Loads the whole dictionary for ActualityDate and keeps the entries whose "name" field
        // matches idx; only the first match is used.
        IDataClassCollection dcl = DataAdapter.LoadDomainDictionary(this.mDictionary, this.ActualityDate);
        dcl = dcl.Find("name", idx);
        if(dcl.Count > 0)
        {
          DomainEntity de = dcl[0] as DomainEntity;
          // If the match is not a DomainEntity, the method returns with the selection already
          // cleared, leaving the text as it was and raising no event.
          if(de == null) return;
          SelectedItems.Add(de.Id, de.Name);
          // StateChanged is raised before the text box shows the new value.
          FireStateChanged();
          textBox.Text = dcl[0].ToString();
        }
        else
        {
          textBox.Text = string.Empty;
          FireStateChanged();
        }
      }
    }

    /// <summary>
    /// Очистка выбора.
    /// </summary>
    public void ClearSelection()
    {
      SelectedItems.Clear();
      textBox.Text = string.Empty;
    }
    #endregion


    #region Constructors
    public EditDictionary()
    {
      // SelectedItems has to exist before any handler calls Clear or Add on it.
      SelectedItems = new Hashtable();
      InitializeComponent();
    }
    
    #endregion

    #region Events Handlers

    private void button_Click(object sender, EventArgs e )
    {
      //Нужно создать фрейм саму форму и значения из формы нужно 
      //забирать в слушателе эти данные отображать. что тут есть:
      // поле ввода
      // кнопка которая по инициализации создает объект слушателя и 
      // фрейма соответствующего. на нем по реализации этого фрейма 
      // создается форма. когда она закрывается, в обработчике значения
      // из фрейма присваиваются и поле ввода принимает значения.

      CreateFrame(e);
      ConversionUtils.SetProperty(mFrame, "ActualityDate", this.ActualityDate);
      // The frame works on this control's ParamSet, so the "Dictionary" name from ZDictionary
      // reaches it; the current selection is then stored under "SelectedItems", replacing any
      // stale entry, so the frame can mark it.
      mFrame.ParamSet = this.ParamSet;
    
      if(mFrame.ParamSet.Exists("SelectedItems")) mFrame.ParamSet.Remove("SelectedItems");
      mFrame.ParamSet.Add("SelectedItems", this.SelectedItems, true);

      string sText = string.Empty;
      if (this.Kind == ChoiceKind.Simple || 
          this.Kind == ChoiceKind.Extended)
      {
        sText = "Виберіть один елемент зі списку";
      }
      else
      {
        sText = "Виберіть один або декілька елементів зі списку";
      }
      string lblText = this.label.Text;
      mForm = new DialogOkCancel(lblText, "Визначення " + lblText, sText );
      mForm.VisibleLeftPanel = false;
      mForm.AttachFrame = mFrame;
      // The dialog's size after the frame is attached becomes its minimum size.
      mForm.MinimumSize = mForm.Size;
      // FrameDictionaryListEx fills its first column from the property named by "KeyName" and
      // falls back to Id when the entry is absent.
      ParamSet.Add( new Param("KeyName", "Abbreviation" ), true );
      //при просмотре несколько изменить вид формы.
      if(!AllowEdit)
      {
        // Read-only mode disables the frame and leaves one button; ShowForm is then skipped even
        // on OK.
        this.mFrame.Enabled = false;
        mForm.OnlyOneButton = true;
        mForm.Description = "";
        mForm.Caption = "Перегляд " + lblText;
      }
      else
      {
        this.mFrame.Enabled = true;
        mForm.OnlyOneButton = false;
      }
      //и в конце отображение
      if (mForm.ShowDialog() == DialogResult.OK && AllowEdit)
      {
        this.ShowForm(); //присваиваем значения
        this.FireStateChanged();
        
        // После выбора фокус автоматически ставится на следующий контрол.
        if (this.Parent != null)
          this.Parent.SelectNextControl(this, true, true, true, true);
      }
    }

    [Browsable(true)]    
    public override bool AllowEdit
    {
      get
      {
        return base.AllowEdit;
      }
      set
      {
        base.AllowEdit = value;

        // The text box stays read-only in both modes, so typed keys reach textBox_KeyPress and
        // open the picker; only the tab stops and colours follow the value.
        textBox.ReadOnly = true;
        textBox.TabStop = value;
        base.TabStop = value;
        button.TabStop = false;
        // When value is false, the parent's back colour is used, or this control's own if there is no parent yet.
        ControlBase.SetBackColorSilent(textBox, value ? SystemColors.Window : (this.Parent != null ? this.Parent.BackColor : this.BackColor));
        textBox.ForeColor = value ? SystemColors.ControlText : SystemColors.ControlDark;
      }
    }

    private void AssignFromDictionary()
    {
      Change(this, EventArgs.Empty);
    }

    private void textBox_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Any printable key (code 32 and up) moves focus on and opens the picker, passing these
      // arguments so an Extended frame starts its search with that character.
      if (e.KeyChar >= ' ' && AllowEdit)
      {
        GetNextControl(sender as Control, true).Focus();
        this.button_Click(sender, e);
      }
      // Backspace (code 8) clears the choice.
      if(e.KeyChar == 8 && AllowEdit)
        this.ClearSelection();
    }
    private void textBox_KeyDown(object sender, KeyEventArgs e)
    {
      // Delete clears the choice the same way Backspace does.
      if( e.KeyCode == Keys.Delete && AllowEdit)
      {
        this.ClearSelection();
      }
    }
    #endregion

    #region Component Designer generated code

    private void textBox_DoubleClick(object sender, System.EventArgs e)
    {
      if(AllowEdit)
      {
        this.button_Click(sender, e);
      }
    }

    private void EditDictionary_Load(object sender, System.EventArgs e)
    {
      // Keeps 3 px between the right-aligned caption and the text box.
      label.Padding = new Padding(label.Padding.Left, label.Padding.Top, 3, label.Padding.Bottom);
    }
#endregion

    #region IDisposable Members

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Private Methods

    private void InitializeComponent()
    {
      this.textBox = new System.Windows.Forms.TextBox();
      this.button = new System.Windows.Forms.Button();
      this.label = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // textBox
      // 
      this.textBox.BackColor = System.Drawing.SystemColors.Window;
      this.textBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.textBox.Location = new System.Drawing.Point(97, 0);
      this.textBox.Name = "textBox";
      this.textBox.ReadOnly = true;
      this.textBox.Size = new System.Drawing.Size(211, 21);
      this.textBox.TabIndex = 0;
      this.textBox.DoubleClick += new System.EventHandler(this.textBox_DoubleClick);
      this.textBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
      this.textBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
      // 
      // button
      // 
      this.button.Dock = System.Windows.Forms.DockStyle.Right;
      this.button.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.button.Location = new System.Drawing.Point(308, 0);
      this.button.Name = "button";
      this.button.Size = new System.Drawing.Size(22, 21);
      this.button.TabIndex = 1;
      this.button.TabStop = false;
      this.button.Text = "...";
      this.button.UseVisualStyleBackColor = true;
      this.button.Click += new System.EventHandler(this.button_Click);
      // 
      // label
      // 
      this.label.Dock = System.Windows.Forms.DockStyle.Left;
      this.label.Location = new System.Drawing.Point(0, 0);
      this.label.Name = "label";
      this.label.Size = new System.Drawing.Size(97, 21);
      this.label.TabIndex = 5;
      this.label.Text = "label";
      this.label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // EditDictionary
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.textBox);
      this.Controls.Add(this.button);
      this.Controls.Add(this.label);
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.Name = "EditDictionary";
      this.Size = new System.Drawing.Size(330, 21);
      this.Load += new System.EventHandler(this.EditDictionary_Load);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion Private Methods
  }
}
