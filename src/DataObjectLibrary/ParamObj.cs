/*
 * A named parameter node that holds a value, a description, a type and a crypted flag, with child
 * parameters and a link to its owner. A new node starts with an UnassignedValue, and XmlInclude
 * lets XML serialization handle that type. Copy builds an instance of the runtime type through its
 * parameterless constructor and fills it through Assign. ValueForSave turns the value into text,
 * encrypting it when Crypted is set. ArrayObj holds a DataTable and offers ArrayObjEditor as its
 * editor.
 */
namespace DataObjectLibrary
{
    using System;

    [System.Xml.Serialization.XmlInclude(typeof(UnassignedValue))]
	public class ParamObj
	{
		private ParamObjCollection		paramCollection;
		private ParamObj				owner;

		private string					name;
		private string					description;
		private object					paramValue;
		private bool					crypted;
		private ParamType				type;

		public ParamObj(ParamObj Owner, string Name)
		{
			owner		= Owner;
			name		= Name;
			description = string.Empty;
			type		= ParamType.None;
			// This value is not null, so Empty reports false until a null or empty-string value is
			// set.
			paramValue  = new UnassignedValue();
			crypted		= false;
			paramCollection	= new ParamObjCollection();
		}

		public ParamObj(string Name) : this(null, Name)
		{

		}

		public ParamObj() : this("Unknown")
		{

		}

		public virtual ParamObj Add(ParamObj obj)
		{
			paramCollection.Add(obj);
			// Returns the added child so that calls can be chained.
			obj.Owner = this;
			return obj;
		}

		public virtual void Assign(ParamObj obj)
		{
			if(this == obj)
				return;
			if(obj == null)
				return;
			
			name = obj.name;
			description = obj.description;
			// The value reference is shared, not cloned, so a DataTable ends up held by both
			// objects. The owner is not copied.
			paramValue  = obj.paramValue;
			crypted	= obj.crypted;
			
			type = obj.type;
			paramCollection = obj.paramCollection.Copy();	
		}

		public ParamObj Copy()
		{
			// Needs a public parameterless constructor; a subclass without one throws here.
			System.Reflection.ConstructorInfo ci = this.GetType().GetConstructor(new Type[]{});

			if(ci == null)
				throw new Exception(string.Format("Нельзя для класса {0} создать копию, для него не реализован пустой конструктор", this.GetType()));

			ParamObj obj = (ParamObj) ci.Invoke(new object[] {});
			obj.Assign(this);

			return obj;
		}

		[System.ComponentModel.Browsable(false)]
		public virtual bool Empty
		{
			get 
			{
				if(paramValue == null)
					return true;
				if((paramValue is string) && ((string)paramValue) == string.Empty)
					return true;
				return false;
			}
		}
		

		
		public ParamObj this[int Index]
		{
			get
			{
				return paramCollection[Index];
			}
			set
			{
				paramCollection[Index] = value;
			}
		}

		public ParamObj this[string Name]
		{
			get
			{
				return paramCollection[Name];
			}
			set
			{
				paramCollection[Name] = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public ParamObjCollection ChildParams
		{
			get 
			{
				return paramCollection;
			}
		}

		[System.ComponentModel.Description("Название параметра")]
		public string Name
		{
			get 
			{
				return name;
			}
			set 
			{
				name = value;
			}
		}

		[System.ComponentModel.Description("Значение параметра")]
		public virtual object Value
		{
			get 
			{
				return paramValue;
			}
			set 
			{
				paramValue = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public virtual string ValueForSave
		{
			get
			{
				// Convert.ToString turns null into an empty string, so a null value is saved as
				// empty text.
				if(crypted)
					return CryptoTools.CryptoHelper.Instance.EncryptString(Convert.ToString(paramValue));
				else
					return Convert.ToString(paramValue);
			}
			set
			{
				// Crypted must be set before this setter runs, or the encrypted text is kept as
				// the value.
				if(crypted)
					paramValue = CryptoTools.CryptoHelper.Instance.DecryptString(value);
				else
					paramValue = value;
			}
		}

		[System.ComponentModel.Description("Описание параметра")]
		public string Description
		{
			get 
			{
				// Falls back to the name while no description has been set.
				if(description == string.Empty)
					return name;
				return description;
			}
			set 
			{
				description = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool Crypted
		{
			get 
			{
				return crypted;
			}
			set 
			{
				crypted = value;
			}
		}

		[System.ComponentModel.Description("Тип параметра")]
		public ParamType Type
		{
			get 
			{
				return type;
			}
			set 
			{
				type = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public ParamObj Owner
		{
			get 
			{
				return owner;
			}
			set 
			{
				owner = value;
			}
		}			

		[System.ComponentModel.Browsable(false)]
		public virtual System.Windows.Forms.Form Editor
		{
			get 
			{
				return null;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public string FullName
		{
			get
			{
				// For example, a child named Port under a parent named Db gives Db, then the
				// separator, then Port.
				if(owner != null)
					return owner.FullName + ParamObjCollection.cSeparators + Name;
				else
					return Name;
			}
		}
		public override string ToString()
		{
			return paramValue == null ? null : paramValue.ToString();
		}
	}

	public class ArrayObj : ParamObj
	{

		public override System.Windows.Forms.Form Editor
		{
			get 
			{
				return new ArrayObjEditor();
			}
		}
		public override bool Empty
		{
			get 
			{
				// Empty unless the value is a DataTable with at least one column and one row.
				if(base.Empty)
					return true;

				if(!(this.Value is System.Data.DataTable))
					return true;
				
				if(this.AsTable.Columns.Count == 0)
					return true;

				if(this.AsTable.Rows.Count == 0)
					return true;

				return false;
			}
		}
		
		public System.Data.DataTable AsTable
		{
			get
			{			
				((System.Data.DataTable)this.Value).TableName = this.Name;
				return (System.Data.DataTable) this.Value;
			}
			set
			{
				this.Value = value;
			}
		}
	}
}
