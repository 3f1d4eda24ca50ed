/*
 * Tracks the host program's licence and trial state. That state is a binary record stored in the
 * current user's registry under CLSID\<ProductId>\Data. Reload reads the record, converting the
 * older smaller layout when the byte length matches, or creates a fresh one, then advances the
 * elapsed-day count. IsRegistered, GetDaysLeft and the Show methods read the resulting _info. Init
 * is the entry point: a FullVersion needs a valid code, gets warnings for a stored Invalid or
 * Refund result and starts an online check on another thread. Other version types show the trial
 * form and exit once no days are left.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using System.Threading;
using Microsoft.Win32;

namespace JcControl
{
	public partial class JalbevoShareware : System.ComponentModel.Component
	{
        #region dll

        [DllImport("rcl.dll", EntryPoint = "?CheckRegisterCode@@YAHPAD0H@Z")]
		public static extern int CheckRegisterCode(string strEmail, string strCode, int iProgramType); 
		[DllImport("UpdateDetector.dll",EntryPoint = "DetectUpdateThreadProc2")]
		public static extern long DetectUpdate(string strProductID, string strSoftwareName, string strSoftwareVersion, string strDownloadURL, int iVersionType); 
		[DllImport("UpdateDetector.dll",EntryPoint = "CheckValidUserProc")]
		public static extern int CheckValidUser(string strRegEmail, string strRegCode, string strProductID); 
		#endregion

		#region 变量 

		
		/// <summary>
		/// -1 means no limit; GetNumberLimit and GetTrialString both treat -1 as unlimited.
		/// </summary>
		private int _numberLimit = -1 ; 
		/// <summary>
		/// -1 makes GetDaysLeft report unlimited; otherwise Reload and ReadData copy it into
		/// TrialCount when they start a new trial.
		/// </summary>
		private int _trialDays = -1 ; 
		/// <summary>
		/// ShowForDate shows the trial form when days left is at or below this; with -1 it never
		/// shows, since days left is never below 0 unless it is -1.
		/// </summary>
		private int _warningDays = -1 ; 
		private JcConfig _config ; 
		private string _productId ; 
		private string _jalbevoProductId ; 
		
		private JalbevoSharewareInfo _info ; 
		
		private string _regNowItem; 
		private string _swregId; 
		private string _updateUrl ; 
		/// <summary>
		/// Handed to the native code check alongside the email and code.
		/// </summary>
		private int _programType ; 
		
		private JalbevoVersionType _versionType = JalbevoVersionType.FullVersion ; 
        #endregion


        #region properties
        [Browsable(false)]
		public JalbevoSharewareInfo Info
		{
			get
			{
				return _info;
			}
			
		}
		public JcConfig Config
		{
			get
			{
				return _config;
			}
			set
			{
				_config = value;
			}
		}
		public string ProductId
		{
			get
			{
				return _productId;
			}
			set
			{
				_productId = value;
			}
		}
		
		public string JalbevoProductId
		{
			get
			{
				return _jalbevoProductId;
			}
			set
			{
				_jalbevoProductId = value;
			}
		}
		
		
		public string RegNowItem
		{
			get
			{
				return _regNowItem;
			}
			set
			{
				_regNowItem = value;
			}
		}
		public string SwregId
		{
			get
			{
				return _swregId;
			}
			set
			{
				_swregId = value;
			}
		}
		public string UpdateUrl
		{
			get
			{
				return _updateUrl;
			}
			set
			{
				_updateUrl = value;
			}
		}
		
		[DefaultValue(-1)]
		public int NumberLimit
		{
			get
			{
				return _numberLimit;
			}
			set
			{
				_numberLimit = value;
			}
		}
		
		public int ProgrameType
		{
			get
			{
				return _programType;
			}
			set
			{
				_programType = value;
			}
		}
		
		[DefaultValue(JalbevoVersionType.FullVersion)]
		public JalbevoVersionType VersionType
		{
			get
			{
				return _versionType;
			}
			set
			{
				_versionType = value;
			}
		}
		
		public int TrialDays
		{
			get
			{
				return _trialDays;
			}
			set
			{
				_trialDays = value;
			}
		}
		
		public int WarningDays
		{
			get
			{
				return _warningDays;
			}
			set
			{
				_warningDays = value;
			}
		}
		#endregion

		#region constructor
		public JalbevoShareware()
		{
			InitializeComponent();
		}
		
		public JalbevoShareware(IContainer container)
		{
			container.Add(this); 
			
			InitializeComponent();
		}
		#endregion

		#region registry operation
		/// <summary>
		/// Picks the layout by byte length. A value sized like the current layout is converted
		/// directly. One sized like the old layout keeps name, email, code and validity result, and
		/// starts a new trial: TrialCount = _trialDays, no expired days, dated now. That conversion
		/// is not written back here. A missing key, a missing value or any other length returns
		/// false, and Reload then builds a fresh record.
		/// </summary>
		private bool ReadData()
		{
			
			RegistryKey rk = Registry.CurrentUser; 
			rk = rk.OpenSubKey("CLSID\\" + ProductId + "\\Data");
			
			if(rk!= null)
			{
				object o = rk.GetValue("Data");
				if(o != null)
				{
					Byte[] b = o as Byte[] ;
					
					if(b.Length == Marshal.SizeOf(typeof(JalbevoSharewareInfo)))
					{
						o = JcUtility.BytesToStuct(b, typeof(JalbevoSharewareInfo)); 
						if(o != null)
						{
							_info = (JalbevoSharewareInfo)o;
							return true; 
						}
					}
					else if(b.Length == Marshal.SizeOf(typeof(JalbevoSharewareInfo_Old)))
					{
						o = JcUtility.BytesToStuct(b, typeof(JalbevoSharewareInfo_Old)); 
						if(o != null)
						{
							JalbevoSharewareInfo_Old info_old = (JalbevoSharewareInfo_Old)o;
							_info = new JalbevoSharewareInfo(); 
							_info.Name = info_old.Name; 
							_info.Email = info_old.Email;
							_info.Code = info_old.Code; 
							_info.CheckValidUserResult = info_old.CheckValidUserResult; 
							
							_info.TrialCount = _trialDays; 
							_info.ExpiredCount = 0; 
							_info.LastDate = DateTime.Now;
							return true; 
						}
					}
					
				}
			}
			return false;
			
		}
		
		/// <summary>
		/// CreateSubKey opens or creates the key, and the Data value is overwritten with the
		/// current layout, so an old-layout record is replaced on the first write.
		/// </summary>
		private void WriteData()
		{	
			RegistryKey rk = Registry.CurrentUser;
			rk = rk.CreateSubKey("CLSID\\" + ProductId + "\\Data");
			Byte[] b = JcUtility.StructToBytes(_info);
			rk.SetValue("Data", b, RegistryValueKind.Binary);
			rk.Close();
			
		}
		#endregion
		

		#region function
		/// <summary>
		/// The name is not passed on; the native check sees only email, code and _programType, and
		/// only a result of 1 counts as valid.
		/// </summary>
		private bool CheckCode(string name, string email, string code)
		{
			return CheckRegisterCode(email, code, _programType) == 1 ? true : false ; 
		}
		
		/// <summary>
		/// Reloads first, so the answer reflects the registry, and as a side effect elapsed days
		/// are added. An empty email or code returns false without calling the native check.
		/// </summary>
		public bool IsRegistered()
		{
			Reload(); 
			return _info.Email.Length > 0 && _info.Code.Length > 0 && CheckCode(_info.Name, _info.Email, _info.Code); 
			
		}
		

		
		//return -1 means unlimited 
		public int GetDaysLeft()
		{
			if(_versionType == JalbevoVersionType.FullVersion)
			{
				return -1; 
			}
			
			if(_trialDays == -1)
			{
				return -1; 
			}
			
			// A stored date later than now, as after the clock is set back, counts as no days
			// left. Otherwise, with TrialCount 30 and ExpiredCount 12 the result is 18.
			// GetDaysLeft itself does not reload; it uses _info as last loaded.
			if(_info.LastDate > DateTime.Now)
			{
				return 0; 
			}
			if(_info.ExpiredCount >= _info.TrialCount)
			{
				return 0; 
			}
			return _info.TrialCount - _info.ExpiredCount; 
		}
		public int GetNumberLimit()
		{
			if(_versionType == JalbevoVersionType.FullVersion)
			{
				return -1; 
			}
			return _numberLimit; 
		}
		/// <summary>
		/// True only when GetDaysLeft gives 0; the unlimited value -1 never expires.
		/// </summary>
		public bool IsExpired()
		{
			return GetDaysLeft() == 0 ? true : false; 
		}
		public void Init()
		{
			JcUtility.Log(string.Format("Version Type: {0}",_versionType)); 
			switch(_versionType)
			{
				case JalbevoVersionType.FullVersion:
					if(IsRegistered())
					{
						JcUtility.Log("Registered User"); 
						JcUtility.Log(_info.ToString()); 
						// Results other than Invalid and Refund pass through with no dialog.
						switch(_info.CheckValidUserResult)
						{
							case CheckValidUserResult.Invalid:
								
								JalbevoFormInvalidUser form = new JalbevoFormInvalidUser(this, JcLang.GetString("InvalidLicenseText"),JcLang.GetString("InvalidLicenseCaption")); 
								form.ShowDialog(); 
								// Closing the registration dialog without OK ends the process.
								if(!ShowReg())
								{
									Environment.Exit(0); 
								}
							
								break; 
							case CheckValidUserResult.Refund:
							
								JalbevoFormInvalidUser form2 = new JalbevoFormInvalidUser(this, JcLang.GetString("RefundText"),JcLang.GetString("RefundCaption")); 
								form2.ShowDialog(); 
								if(!ShowReg())
								{
									Environment.Exit(0); 
								}
							
								break; 
						}
						// The online check runs on its own thread while Init returns; it writes
						// the registry when the answer arrives.
						_t = new Thread(new ThreadStart(OnlineCheck)); 
						_t.Start(); 
					}
					else
					{
						JcUtility.Log("Unregistered User"); 
						if(!ShowReg())
						{
							Environment.Exit(0); 
						}
					}
					
					break; 
				default:
					// Reload comes before ShowTrial so the form and IsExpired see the day count
					// updated to now.
					Reload(); 
					ShowTrial(); 
					if(IsExpired())
					{
						Environment.Exit(0); 
					}	
					break; 
			}
		}
		private System.Threading.Thread _t ; 
		
		/// <summary>
		/// A network or unknown error leaves the stored result untouched, so the last known answer
		/// stays. Any other result is saved and acted on by the next Init.
		/// </summary>
		public void OnlineCheck()
		{
			CheckValidUserResult ret = (CheckValidUserResult)CheckValidUser(_info.Email, _info.Code, _jalbevoProductId); 
			if(ret != CheckValidUserResult.NetworkError && ret != CheckValidUserResult.UnknownError)
			{
				_info .CheckValidUserResult = ret; 
				WriteData(); 
			}
		}
		
		/// <summary>
		/// True only when the registration dialog closes with OK.
		/// </summary>
		public bool ShowReg()
		{
			using(JalbevoFormReg form = new JalbevoFormReg(this))
			{
				if(form.ShowDialog() == DialogResult.OK)
				{
					return true; 
				}
				else
				{
					return false; 
				}
			}
		}
		
		public void ShowTrial()
		{
			if(_versionType == JalbevoVersionType.FullVersion)
			{
				return ; 
			}
			using(JalbevoFormTrial form = new JalbevoFormTrial(this))
			{
				form.ShowDialog(); 
			}
		}
		
		/// <summary>
		/// With WarningDays 7, five days left shows the form and ten does not.
		/// </summary>
		public void ShowForDate()
		{
			int d = GetDaysLeft(); 
			
			JcUtility.Log(_info.ToString()); 
			
			if(d != -1 && d <= _warningDays) 
			{
				using(JalbevoFormTrial form = new JalbevoFormTrial(this))
				{
					form.ShowDialog(); 
				}
			}
		}
		/// <summary>
		/// Shows the form whenever a limit applies; it does not compare any usage count with the
		/// limit.
		/// </summary>
		public void ShowForNumberLimit()
		{
			int l = GetNumberLimit(); 
			if(l != -1)
			{
				using(JalbevoFormTrial form = new JalbevoFormTrial(this))
				{
					form.ShowDialog(); 
				}
			}
		}
		/// <summary>
		/// A fresh record starts with an UnknownError result and the full trial, and is written at
		/// once so the start date survives restarts.
		/// </summary>
		private void Reload()
		{	
			if(! ReadData())
			{
				_info = new JalbevoSharewareInfo(); 
				_info.Name = ""; 
				_info.Email = ""; 
				_info.Code = ""; 
				
				_info.CheckValidUserResult = CheckValidUserResult.UnknownError; 
				
				_info.TrialCount = _trialDays; 
				_info.ExpiredCount = 0; 
				_info.LastDate = DateTime.Now;
				WriteData(); 
			}
			else
			{
				// Only a past LastDate is advanced; a future one stays, so GetDaysLeft keeps
				// returning 0.
				if(_info.LastDate < DateTime.Now)
				{
					// Only whole elapsed days are added, and LastDate moves on by those days, so
					// the remainder counts on the next call. From Monday 10:00 to Wednesday 09:00
					// adds 1 day and LastDate becomes Tuesday 10:00.
					int days = (DateTime.Now - _info.LastDate).Days; 
					_info.ExpiredCount += days; 
					_info.LastDate = _info.LastDate.AddDays(days); 
					WriteData(); 
				}
			}
		}
		
		/// <summary>
		/// ReadData runs before the fields are overwritten so the stored trial counters are kept.
		/// The result is reset to UnknownError so Init shows no warning until OnlineCheck stores a
		/// new one.
		/// </summary>
		public bool Reg(string name, string email, string code)
		{
			if(email.Length == 0) 
			{
				return false; 
			}
			if(CheckCode(name, email, code))
			{
				ReadData(); 
				_info.Name = name; 
				_info.Email = email; 
				_info.Code = code; 
				_info.CheckValidUserResult = CheckValidUserResult.UnknownError; 
				WriteData(); 
				return true; 
			}
			else
			{
				return false; 
			}
		}
		
		/// <summary>
		/// A TrialFromRegNow build uses that store's lookup. Every other type first tries a BuyURL
		/// from the registry, then builds a link with _swregId as its p parameter.
		/// </summary>
		public string GetBuyUrl()
		{
			if(_versionType == JalbevoVersionType.TrialFromRegNow)
			{
				return GetRegNowBuyUrl(); 
			}
			else
			{
				string url = GetAffBuyUrl();
				if(!string.IsNullOrEmpty(url))
				{
					return url; 
				}
				return String.Format("https://usd.swreg.org/cgi-bin/s.cgi?s=STORE_ID&p={0}&v=0&d=0&q=1", _swregId); 
					
			}
		}
		/// <summary>
		/// Looks for BuyURL under the vendor path built from Company and Product, first in the
		/// machine hive and then in the user hive. Errors while reading are ignored. An empty value
		/// falls through to the fixed link with RegNowItem.
		/// </summary>
		public string GetRegNowBuyUrl()
		{
			string subkey = "SOFTWARE\\Digital River\\SoftwarePassport\\" + _config.Company + "\\" + _config.Product + "\\0";
			RegistryKey rk = Registry.LocalMachine;
			try
			{	
				rk = rk.OpenSubKey(subkey);
				if(rk != null)
				{
					string url = rk.GetValue("BuyURL") as string;
					if(!string.IsNullOrEmpty(url))
					{
						return url;
					}
				}
			}
			catch
			{
			}
			rk = Registry.CurrentUser;
			try
			{	
				rk = rk.OpenSubKey(subkey);
				if(rk != null)
				{
					string url = rk.GetValue("BuyURL") as string;
					if(!string.IsNullOrEmpty(url))
					{
						return url;
					}
				}
			}
			catch
			{	
			}
			return "http://www.regnow.com/softsell/nph-softsell.cgi?item=" + RegNowItem;
		}
		/// <summary>
		/// Same two-hive lookup under SOFTWARE\Company\Product\0. Returns null when neither key
		/// exists; a key found in the user hive returns its value even when missing or empty.
		/// </summary>
		public string GetAffBuyUrl()
		{
			string subkey1 = "SOFTWARE\\" + _config.Company + "\\" + _config.Product + "\\0";
			RegistryKey rk = Registry.LocalMachine;
			try
			{	
				rk = rk.OpenSubKey(subkey1);
				if(rk != null)
				{
					string url = rk.GetValue("BuyURL") as string;
					if(!string.IsNullOrEmpty(url))
					{
						return url;
					}
				}
			}
			catch
			{
			}
			rk = Registry.CurrentUser;
			try
			{	
				rk = rk.OpenSubKey(subkey1);
				if(rk != null)
				{
					return rk.GetValue("BuyURL") as string; 
				}
			}
			catch
			{	
			}
			return null;
			
			
		}
		
		public void DetectUpdate()
		{
			// The version type is passed to the native detector as its integer value.
			DetectUpdate(_jalbevoProductId, Config.Product, Config.Version, _updateUrl, (int)_versionType); 
		}
		
		/// <summary>
		/// Each part ends with a space; the result is empty when days are unlimited and no number
		/// limit is set. It reads _numberLimit directly, so a full version with a limit set still
		/// lists it.
		/// </summary>
		public string GetTrialString()
		{
			string s = String.Empty; 
			int days = GetDaysLeft(); 
			if(days != -1)
			{
				s += String.Format(JcLang.GetString("FormTrialDateInfo"),days) + " "; 
			}
			if(_numberLimit != -1)
			{
				s += String.Format(JcLang.GetString("FormTrialNumberInfo"), _numberLimit) + " "; 
			}
			return s ; 
		}
		
		public void BuyNow()
		{
			string url = GetBuyUrl(); 
			// Process.Start opens the link with the system's default handler.
			Process.Start(url); 
			
		}
		#endregion
	}
}
