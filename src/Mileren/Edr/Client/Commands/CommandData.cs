/*
 * Runs a data-editing dialog command: Execute reads op_type, calls LoadData to fill ParamSet,
 * builds the form and frame through the abstract factory methods, shares ParamSet with the frame
 * and shows the form modally. While the dialog is open the frame raises DataEvent, and the handler
 * copies control values back into parameters and asks the virtual hooks AcceptData, RejectData,
 * CheckData and SaveData whether the dialog may close. After the dialog returns, its result is
 * stored as FORM_RESULT and dispatched to the matching Do...Result hook. Warnings gather in a
 * lazily created collection that is shown when the form loads and when a save fails.
 */
using System;
using Mileren.Edr.Client; 
using Mileren.MELREZA.Common; 
using Mileren.MELREZA.Common.Parameters; 
using Mileren.Edr.Client.Forms; 
using Mileren.Edr.Client.DataObjects; 
using Mileren.Edr.Client.Messages; 
using System.Windows.Forms; 

namespace Mileren.Edr.Client.Commands
{
	public abstract class CommandData : CommandAbstract, ICommandData
	{
		/// <summary>
		/// Must be non-zero by the end of LoadData, otherwise LoadData throws
		/// MissingParamException.
		/// </summary>
		protected double operationType; 
		protected FrameContainer mFrame; 
		protected DialogBase mForm;
		private IDataClassCollection warnings;
		protected abstract DialogBase CreateForm(); 
		protected abstract FrameContainer CreateFrame(); 

		public CommandData(string aCaption, string aDescription) : base(aCaption, aDescription)
		{
		}

		protected virtual void LoadData()
		{
			// The operation type is taken in priority order: Op_type of the OPERATION data class,
			// then an op_type parameter, then the REG_FOLDER case when no REQUEST_ID is present.
			if (ParamSet.Exists("OPERATION"))		// Підготовка
			{ 
				// Op_type must hold a boxed double, because the unboxing cast throws
				// InvalidCastException for any other boxed type.
				this.operationType = (double)((IDataClass)ParamSet["OPERATION"].Value)["Op_type"];
			}
			else if (ParamSet.Exists("op_type"))
			{
				this.operationType = double.Parse(ParamSet["op_type"].Value.ToString());
			}
			else if (ParamSet.Exists("REG_FOLDER")&&!ParamSet.Exists("REQUEST_ID")) 
			{
				IDataClass regFolder = ParamSet["REG_FOLDER"].Value as IDataClass; 
				if (regFolder["Id"]!=null) 
				{
					double fId = double.Parse(regFolder["Id"].ToString());
				}
			}
			// With only REQUEST_ID known, a new request and empty DENY_REASONS and DOCUMENTS
			// collections are put into ParamSet, and the request's op_type is stored back, so a
			// later load takes the op_type branch instead.
			if (!ParamSet.Exists("op_type")&&ParamSet.Exists("REQUEST_ID")) 
			{
				double rId = double.Parse(ParamSet["REQUEST_ID"].Value.ToString());
				IDataClassCollection deny_reasons;
				IDataClassCollection history;
				IDataClassCollection documents = DCFactory.CreateDataClassCollection(); 
				deny_reasons = DCFactory.CreateDataClassCollection();
				history = DCFactory.CreateDataClassCollection();
				IDataClass request = DataClassFactory.CreateRequest(); 
				ParamSet.Add("REQUEST",request);
				ParamSet.Add(new Param("DENY_REASONS",deny_reasons),true);
				ParamSet.Add(new Param("DOCUMENTS",documents),true);
				if (request["op_type"]==null)
				{
					throw new MissingParamException("OPERATION");
				}
				this.operationType = double.Parse(request["op_type"].ToString());
				ParamSet.Add("op_type",this.operationType);
			}
			// Zero is the field's default, so it means no branch and no earlier Execute step
			// supplied a type.
			if (operationType==0)
			{
				throw new MissingParamException("OPERATION");
			}
			// ЯКЩО НЕ ВИЗНАЧЕНО, ВСТАВЛЯЄМО ПАРАМЕТР PARAMSET
			if (!ParamSet.Exists("PARAMSET"))
			{
				// The hashtable holds a reference to this same ParamSet, so the collection ends up
				// containing itself under PARAMSET.
				IDataClass ht = DataClassFactory.CreateHashtable(); 
				ht["PARAMSET"] = ParamSet; 
				ParamSet.Add("PARAMSET",ht);
			}
			// Defaults to the server time from DataAdapter, not the local clock, and a value
			// supplied by the caller is kept.
			if (!ParamSet.Exists("ACTUALITY_DATE"))
				ParamSet.Add("ACTUALITY_DATE",DataAdapter.ServerDateTime);
		}
		protected Mileren.MELREZA.Common.IDataClassCollection Warnings
		{
			get 
			{
				if (warnings==null) 
				{
					warnings = DCFactory.CreateDataClassCollection(); 
				}
				return warnings; 
			}
			set 
			{
				warnings = value; 
			}
		}
		/// <summary>
		/// Keeps only the warnings whose Skipping is 1 and drops the rest; for example, three
		/// warnings with Skipping 1, null and 0 leave one. An empty list is left untouched.
		/// </summary>
		protected void ClearWarnings() 
		{
			Mileren.MELREZA.Common.IDataClassCollection toDelete = DCFactory.CreateDataClassCollection(); 
			foreach (Mileren.MELREZA.Common.IDataClass item in Warnings) 
			{
				// Skipping must be a boxed double for this double-then-int cast to succeed.
				if (item["Skipping"]!=null && ((int)(double)item["Skipping"]==1)) 
				{
					toDelete.Add(item);
				}
			}
			if (this.Warnings.Count>0) 
			{
				this.Warnings.Clear(); 
				Warnings.AddRange(toDelete);
			}
		}
		/// <summary>
		/// An ERROR is skipped when an existing ERROR matches it on Ctl_path, Err_code and
		/// Err_message; warnings of any other type are appended even when they are equal.
		/// </summary>
		protected void AddWarning(Mileren.MELREZA.Common.IDataClass w) 
		{
			foreach (Mileren.MELREZA.Common.IDataClass item in Warnings) 
			{
				if (item is ERROR && w is ERROR && ((ERROR)item).Ctl_path==((ERROR)w).Ctl_path && ((ERROR)item).Err_code==((ERROR)w).Err_code && 
					((ERROR)item).Err_message==((ERROR)w).Err_message) 
				{
					return; 
				}
			}
			this.Warnings.Add(w);
		}

		protected virtual void DoOkResult() 
		{
		}
		protected virtual void DoCancelResult() 
		{
			// The flag is added only once, so repeated cancels do not add it twice.
			if (!ParamSet.Exists("OPERATION_CANCELED")) 
			{
				ParamSet.Add("OPERATION_CANCELED",true);
			}
		}
		protected virtual void DoYesResult() 
		{
		}
		protected virtual void DoNoResult() 
		{
		}
		protected virtual bool AcceptData() 
		{
			return true; 
		}
		protected virtual bool RejectData() 
		{
			return true; 
		}
		protected virtual IDataClassCollection CheckData() 
		{
			return Warnings;
		}
		protected void printDenyReasons(IDataClass operation) 
		{
			if (operation==null)
				throw new ArgumentNullException("operation", "Не вказано операцію для друку підстав відмови");

		}
		protected virtual bool SaveData() 
		{
			return true; 
		}

		public override void Execute()
		{
			// A caller-supplied op_type is in place before LoadData, so LoadData passes its zero
			// check even when none of its branches match.
			if (ParamSet.Exists("op_type"))
			{
				this.operationType = double.Parse(ParamSet["op_type"].Value.ToString());
			}
			// Читаємо з довідника операції данні по карточці інфомелення 
			try 
			{
				LoadData();
			}
			catch (SilentException)
			{
				// A SilentException ends the command quietly: no form is built, no result hook
				// runs and FormResult keeps its previous value.
				return;
			}

			// на базі куди загрузився метод, створюємо форму
			this.mForm = this.CreateForm();	

			// створюємо фрейм, який буде інтегрувати параметри
			this.mFrame = CreateFrame();
			mFrame.ParamSet.Add(new Param("op_type",operationType),true);
		
			Customizer.ApplyStyle(this.mForm, this.Name);
			this.mForm.AttachFrame = this.mFrame; 
			// Set after the style is applied, so the dialog can be enlarged but never shrunk below
			// its styled size.
			this.mForm.MinimumSize = this.mForm.Size;
			mFrame.ParamSet = this.ParamSet;
			mFrame.DataEvent += new EventHandler<DataEventArgs>(DataEvent);

			this.mForm.Load += new EventHandler(mForm_Load);
			// For type 81 the dialog opens only when DataAdapter reports no init error and Repeat
			// is set. Otherwise FormResult keeps its earlier value (None on a new command), and
			// the switch below runs no hook for None.
			if (this.operationType==81) 
			{
				if (!Mileren.Edr.Client.DataObjects.DataAdapter.InitError) 
				{
					if (Mileren.Edr.Client.DataObjects.DataAdapter.Repeat) 
					{
						this.FormResult = this.mForm.ShowDialog(); 
					}
				} 
				else 
				{
					MessageOk mod = new MessageOk("Виникла помилка при ініціалізації бібліотеки 'ZenraTia'");
					mod.Show(); 
				}
			} 
			else 
			{
				this.FormResult = this.mForm.ShowDialog();
			}
			// Written only the first time, so a command executed again keeps its first result in
			// ParamSet.
			if (!ParamSet.Exists("FORM_RESULT")) 
				ParamSet.Add("FORM_RESULT",FormResult);
			switch (FormResult) 
			{
				case DialogResult.OK: 
					DoOkResult(); 
					break;
				case DialogResult.Cancel: 
					DoCancelResult(); 
					break;
				case DialogResult.Yes: 
					DoYesResult(); 
					break;
				case DialogResult.No: 
					DoNoResult(); 
					break;
			}
			// A new delegate to the same method and target compares equal to the attached one, so
			// this detaches the handlers and a second Execute does not fire them twice.
			this.mFrame.DataEvent -= new EventHandler<Mileren.MELREZA.Common.DataEventArgs>(DataEvent);
			this.mForm.Load -= new EventHandler(mForm_Load);
		}

		void mForm_Load(object sender, EventArgs e)
		{
			// The form is disabled while controls are filled and warnings are shown; the finally
			// block re-enables it even if ApplyToControls throws.
			mForm.Enabled = false;

			try 
			{
				mFrame.ApplyToControls();

				//встановити попередження 
				if (this.Warnings!=null && this.Warnings.Count > 0)
					Mileren.Edr.Client.Messages.WarningForm.ShowWarnings(this.mForm, this.Warnings, true); 
			} 
			finally 
			{
				mForm.Enabled = true;
			}
		}

		/// <summary>
		/// Every branch except LPPrn sets WantClose to tell the frame whether the dialog may close;
		/// LPPrn leaves it as the frame set it.
		/// </summary>
		protected virtual void DataEvent(object sender, DataEventArgs e)
		{

			if (e.EventKind == Mileren.MELREZA.Common.DataEventKind.Load)
			{
				LoadData();
				e.WantClose = false;
			}
			else if (e.EventKind == Mileren.MELREZA.Common.DataEventKind.Accept)
			{
				mFrame.ApplyToParameters(); 
				e.WantClose = AcceptData();
			}
			else if (e.EventKind == Mileren.MELREZA.Common.DataEventKind.Cancel)
			{
				mFrame.ApplyToParameters(); 
				e.WantClose = RejectData();
			}
			else if (e.EventKind == Mileren.MELREZA.Common.DataEventKind.Reject)
			{
				e.WantClose = true; 
			}
			else if (e.EventKind == Mileren.MELREZA.Common.DataEventKind.Save) 
			{
				mFrame.ApplyToParameters(); 
				// CheckData's result replaces Warnings, and the save is blocked only when
				// DataAdapter.ContainsErrors finds an error, so warnings alone still let SaveData
				// run.
				this.Warnings = CheckData(); 
				// перевіряємо та показуємо ерори 
				if (this.Warnings!=null && this.Warnings.Count > 0 && DataAdapter.ContainsErrors(this.Warnings)) 
				{
					Mileren.Edr.Client.Messages.WarningForm.ShowWarnings(this.mForm, this.Warnings); 
					e.WantClose = false;
				} 
				else 
				{
					e.WantClose = SaveData(); 
				}
			}
			else if (e.EventKind == Mileren.MELREZA.Common.DataEventKind.Check)
			{
				mFrame.ApplyToParameters(); 
				// Check works on a local list, leaves Warnings unchanged and keeps the dialog open
				// whether or not problems are found.
				Mileren.MELREZA.Common.IDataClassCollection warnings = CheckData(); 
				if (warnings!=null && warnings.Count > 0)
					Mileren.Edr.Client.Messages.WarningForm.ShowWarnings(this.mForm, warnings); 
				else 
				{
					MessageOk m = new MessageOk("Помилок немає."); 
					m.ShowDialog(); 
				}
				e.WantClose = false; 
			}
			else if (e.EventKind == DataEventKind.LPPrn)
			{
				if (mFrame.ParamSet.Exists("OPERATION")) 
				{
					DataAdapter.CheckLastPage(mFrame.ParamSet["OPERATION"].Value as IDataClass, false);
				}
				else 
				{
					DataAdapter.CheckLastPage(null as IDataClass, false);
				}
			}
			else
			{
				e.WantClose = false;
			}
		}

		public void SubjectToParameters(IDataClass subject)
		{
			DataAdapter.SubjectToParameters(subject, this.ParamSet);
		}

		public void SubjectToParameters(IDataClassCollection members)
		{
			DataAdapter.SubjectToParameters(members, this.ParamSet);
		}

		public void ParametersToSubject(IDataClass subject)
		{
			DataAdapter.ParametersToSubject(subject, this.ParamSet);
		}

		protected IDataClassCollection GetChanged(IDataClassCollection coll) 
		{
			return GetChanged(coll, true); 
		}
		/// <summary>
		/// Selects members with Sbj_role 1 or 3 when includeSpd is true, plus any member whose
		/// Change_type is set and is neither 8 nor 15; a null collection gives an empty result. For
		/// example, with includeSpd false, items with Change_type 8, 2 and null yield only the item
		/// with 2. Sbj_role is parsed from text, while Change_type must be a boxed int.
		/// </summary>
		protected static IDataClassCollection GetChanged(IDataClassCollection coll, bool includeSpd) 
		{
			IDataClassCollection myChanged = DCFactory.CreateDataClassCollection(); 
			if (coll==null) 
				return myChanged; 
			foreach (Mileren.MELREZA.Common.IDataClass p in coll) 
			{
				if (includeSpd==true && p["Sbj_role"]!=null && int.Parse(p["Sbj_role"].ToString())==1) 
					myChanged.Add(p);
				else if (p["Change_type"]!=null && (int)p["Change_type"]!=8 && (int)p["Change_type"]!=15) 
					myChanged.Add(p);
				else if (includeSpd==true && p["Sbj_role"]!=null && int.Parse(p["Sbj_role"].ToString())==3) 
					myChanged.Add(p); 
			}
			return myChanged; 
		}
	}
}
