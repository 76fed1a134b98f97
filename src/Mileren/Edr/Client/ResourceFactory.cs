using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Resources;
using System.Reflection;
using System.Collections;
using System.Xml;

namespace Mileren.Edr.Client
{
	/// <summary>
	/// Хранит образы и ресурсы
	/// 
	/// Класс инкапсулирует хранение данных ресурсов, так 
	/// что клиенты не знают о том, где хранятся ресурсы.
	/// 
	/// ResourceFactory encapsulates the details of an in-memory image cache, so that clients 
	/// don't know where the resources are held.
	/// 
	/// ResourceFactory is responsible for caching and returning images from the assembly's 
	/// embedded resources. Its single instance is stored in a static field. 
	/// Clients may not directly create an instance of ResourceFactory. They may access images via 
	/// the static Instance member.
	/// </summary>
	public class ResourceFactory
	{
		#region private

		private const string EMPTY_IMAGE = "EMPTY_IMAGE";

		private System.Xml.XmlDocument config = new System.Xml.XmlDocument();
		private Hashtable imageCache = new Hashtable();

		#endregion
		//////////////////////////////////////////////////////////////////////////
		#region Constructors

		private ResourceFactory()
		{
			config.Load(GetType().Assembly.GetManifestResourceStream(GetType(), "ResourceConfig.xml"));
		}

		#endregion
		//////////////////////////////////////////////////////////////////////////
		#region Private Static Methods

		private static readonly ResourceFactory theResourceFactory = new ResourceFactory();

		#endregion
		//////////////////////////////////////////////////////////////////////////
		#region Private Methods
		
		private System.IO.Stream GetStream(string resName)
		{
			return GetType().Assembly.GetManifestResourceStream(GetType(), resName);
		}

		#endregion
		//////////////////////////////////////////////////////////////////////////
		#region public

		static public ResourceFactory Instance
		{
			get
			{
				return ResourceFactory.theResourceFactory;
			}
		}

		/// <summary>
		/// Возвращает пустую картинку заданного размера.
		/// </summary>		
		public Image GetEmptyImage(int width, int height)
		{
			// The blank image is cached under a key that includes its width and height, so each
			// size gets its own bitmap.
			string emptyKey = EMPTY_IMAGE + "_" + width + "x" + height;
			if ( imageCache.ContainsKey(emptyKey) )
			{
				return (Image)imageCache[emptyKey];
			}

			// Width and height must be positive, or the Bitmap constructor throws before anything
			// is cached.
			Bitmap image = new Bitmap(width, height, PixelFormat.Format1bppIndexed);
			Color bgColor = Color.White;
			// MakeTransparent runs first, which leaves a non-indexed bitmap that accepts SetPixel;
			// the pixels are then filled with a transparent colour.
			image.MakeTransparent(bgColor);

			for (int i = 0; i < width; i++)
			{
				for (int j = 0; j < height; j++)
				{
					image.SetPixel(i, j, Color.Transparent);
				}
			}

			// Hashtable.Add throws on a duplicate key, so the cache check must stay before this.
			imageCache.Add(emptyKey, image);

			return image;
		}

		/// <summary>
		/// Возвращает пустую картинку размером 1x1.
		/// </summary>		
		public Image GetEmptyImage()
		{
			return GetEmptyImage(1,1);
		}

		/// <summary>
		/// Возвращает картинку, соответствующую заданному ключу.
		/// </summary>		
		public Image GetImage(string imageCode)
		{
			//
			// Находится ли образ в кэше? 
			// Если да, просто возвращаем его.
			//
			if (imageCache.ContainsKey(imageCode))
			{
				return (Image)imageCache[imageCode];
			} 

			//
			// Образа нет в кэше, загружаем его из ресурсов сборки.
			//
			Mileren.Edr.Client.IsXMLRegister.UtilsXMLRegister helper = null;
			helper = new Mileren.Edr.Client.IsXMLRegister.UtilsXMLRegister();

			// The code is first mapped through the IconCodes section of ResourceConfig.xml to a
			// resource name; the stream is looked up by that name, not by the code itself.
			string imageUrl = helper.GetConfigValue(config, "IconCodes", imageCode);

			Stream imageStream = GetStream(imageUrl);
			if (imageStream == null)
			{
				throw new System.ArgumentException(string.Format("Зображення {0} не знайдено", imageCode)); 
			}

			// The stream is not disposed here, and the cached Image keeps reading from it.
			Image img = Image.FromStream(imageStream);

			// Every loaded image stays in the cache for the life of the single instance and is
			// shared by all callers.
			imageCache.Add(imageCode, img);

			return img;
		}

		/// <summary>
		/// Возвращает картинку, соответствующую заданной категории и номеру.
		/// </summary>		
		public Image GetImage(string imageCategory, int imageId)
		{
			// The category and number resolve to an image code first, then that code goes through
			// the normal lookup and cache.
			string imageCode = Mileren.Edr.Client.IsXMLRegister.UtilsXMLRegister.XmlRegister.GetConfigValue(config, imageCategory, imageId.ToString());
			return GetImage(imageCode);
		}
		#endregion
	}
}
