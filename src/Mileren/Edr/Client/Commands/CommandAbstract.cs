/*
 * Holds the shared state of a UI command (caption, description, enabled and visible flags, image,
 * shortcut, dialog result and a lazily created parameter collection) and leaves Execute to
 * subclasses. Setting Caption, Description, Enabled, Visible, Image or Shortcut raises OnChanged
 * through FireChanged so listeners can refresh, while Name, FormResult and ImageCode change
 * without notifying anyone. The image is fetched from ResourceFactory by ImageCode, either when
 * the code is set or on the first read.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using Mileren.Edr.Client;

namespace Mileren.Edr.Client.Commands
{
	[SecurityPermissionAttribute(SecurityAction.LinkDemand)]
	public abstract class CommandAbstract : Mileren.MELREZA.Common.ICommand
	{
		private string					mName;
		private string					mCaption;
		private string					mDescription;
		private bool					mEnabled;
		private bool					mVisible;
		private DialogResult			mFormResult;
		private Image					image;
		private string					mIconName;
		private Shortcut				mShortcut;
		private EventHandler			mChanged;
		private Mileren.MELREZA.Common.Parameters.ParamCollection	mParamSet;

		/// <summary>
		/// Uses the placeholder caption and an empty description; every command starts visible,
		/// enabled and with DialogResult.None.
		/// </summary>
		protected CommandAbstract() : this("<Undefind>","")
		{}
		protected CommandAbstract(string aCaption, string aDescription)
		{
			mCaption		= aCaption; 
			mDescription	= aDescription; 
			mVisible		= true; 
			mEnabled		= true;
			mFormResult		= DialogResult.None;
		}
	
		public abstract void Execute();

		/// <summary>
		/// Returns true only when UNIT_TEST exists and its value prints exactly as lowercase
		/// "true"; reading mParamSet instead of ParamSet avoids creating an empty collection just
		/// to check.
		/// </summary>
		protected bool IsUnitTest()
		{
			if (mParamSet != null && mParamSet.Exists("UNIT_TEST") && mParamSet["UNIT_TEST"].Value.ToString()=="true")
				return true;

			return false;
		}

		public string Name
		{
			get{ return this.mName; }
			set{ mName = value; }

		}
		public string Caption
		{
			get{ return this.mCaption; }
			set
			{
				mCaption = value; 
				FireChanged();
			}
		}
		public string Description
		{
			get { return this.mDescription; }
			set
			{
				mDescription = value; 
				FireChanged();
			}
		}
		public DialogResult FormResult
		{
			get { return this.mFormResult; }
			set
			{
				mFormResult = value;
			}
		}
		public bool Enabled
		{
			get { return this.mEnabled; }
			set
			{
				mEnabled = value; 
				FireChanged();
			}
		}
		public bool Visible
		{
			get{ return this.mVisible; }
			set
			{
				mVisible = value;
				FireChanged();
			}
		}
		public Image Image
		{
			get 
			{ 
				// Lazy lookup: a resource is fetched only when nothing is cached and ImageCode is
				// non-empty.
				if (this.image == null && this.ImageCode!=null && this.ImageCode!="")
				{
					this.image = ResourceFactory.Instance.GetImage(this.ImageCode);
				}
				return this.image; 
			}
			set
			{
				this.image = value;
				// Clearing the code means a later null image is not silently reloaded from
				// resources by the getter.
				this.mIconName = null;
				FireChanged();
			}
		}
		public string ImageCode
		{
			get { return this.mIconName; }
			set
			{
				this.mIconName = value;
				// A null or empty code leaves any earlier image in place, and unlike the other
				// setters this one raises no OnChanged.
				if (this.mIconName != null && this.mIconName!="")
				{
					this.image = ResourceFactory.Instance.GetImage(this.mIconName);
				}
			}
		}
		public Shortcut Shortcut
		{
			get { return this.mShortcut; }
			set
			{
				this.mShortcut = value;
				FireChanged();
			}
		}
		public event EventHandler OnChanged 
		{
			// Synchronized accessors lock the instance, so concurrent subscribers cannot lose each
			// other's delegates.
			[MethodImpl(MethodImplOptions.Synchronized)] add 
			{ 
				mChanged += value;  
			}
			[MethodImpl(MethodImplOptions.Synchronized)] remove 
			{ 
				mChanged -= value;  
			}
		}
		protected void FireChanged()
		{
			// Copy to a temporary variable to be thread-safe. 
			EventHandler changed = mChanged;
			if (changed != null)
				changed(this, EventArgs.Empty);
		}
		public Mileren.MELREZA.Common.Parameters.ParamCollection ParamSet
		{
			get 
			{
				// Created on first read, so this getter never returns null; storing null through
				// the setter just makes the next read create a fresh empty collection.
				if (this.mParamSet==null) 
				{
					mParamSet = new Mileren.MELREZA.Common.Parameters.ParamCollection();
				}
				return mParamSet; 
			}
			set 
			{
				this.mParamSet = value; 
			}
		}
	}
}
