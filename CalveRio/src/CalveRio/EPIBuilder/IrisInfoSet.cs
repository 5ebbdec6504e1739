using System;
using System.Collections.Generic;
using System.Drawing;

using EPIIrisInfoLib;
using EPIBUILDER;
using EPIUtils;

namespace CalveRio.EPIBuilder
{
	/// <summary>
	/// Holds at most one iris record per eye when filled through Initialize.
	/// </summary>
	internal class IrisInfoSet : List<EPIIrisInfo>
	{
		// Initialize the set with a specific number of EPIIrisInfo obejct
		public void Initialize(EyeType eyes)
		{
			this.Clear();

			// Eyes is treated as flags, so a value with both bits set creates a record for the
			// left eye first, then one for the right.
			if ((eyes & EyeType.IRISIDI_LEFT_IRIS) > 0)
			{
				AddDefaultInfo(EyeType.IRISIDI_LEFT_IRIS);
			}
			if ((eyes & EyeType.IRISIDI_RIGHT_IRIS) > 0)
			{
				AddDefaultInfo(EyeType.IRISIDI_RIGHT_IRIS);
			}
		}

		// Add a default EPIIrisInfo object for a specific eye
		private void AddDefaultInfo(EyeType eye)
		{
			// Only a single eye is accepted, so combined flags are rejected here.
			if ((eye != EyeType.IRISIDI_LEFT_IRIS) && (eye != EyeType.IRISIDI_RIGHT_IRIS))
			{
				throw new System.ArgumentException();
			}

			EPIIrisInfo info = new EPIIrisInfoClass();
			info.Eye = eye;
			this.Add(info);
		}

		// Clear all images
		public void ClearImages()
		{
			foreach (EPIIrisInfo info in this)
			{
				info.ClearData();
			}
		}

		// Returns a EPIIrisInfo object for the specific eye.
		//		Returns null if the eye doesn't exist in set.
		public EPIIrisInfo GetEye(EyeType eye)
		{
			foreach (EPIIrisInfo info in this)
			{
				if (info.Eye == eye)
				{
					return info;
				}
			}
			return null;
		}

		// Returns a .NET image for the specific eye
		// returns null if the eye does not exist in set or if the eye has no image.
		public Image GetNETImage(EyeType eye)
		{
			Image im = null;

			IEPIIrisInfo epiInfo = GetEye(eye);

			if (epiInfo != null)
			{
				IGAImage image = epiInfo.Image;
				if (image != null)
				{
					im = ImageUtils.ConvertGAImageToImage(image);
				}
			}

			return im;
		}

	}
}
