/*
 * Holds the bound state and commands of the image page and runs the image generation. Files enter
 * ImageFileList through the file and folder dialogs. Clicking a row (Test) records its index,
 * loads TempImage and shows the file in SimpleImage; the number, text, colour and filter settings
 * then redraw that preview through SUM_IMAGE or the per-pixel filter loop. Start runs a background
 * thread over every checked file: it reloads the original, applies the optional filter and stamps,
 * saves each copy under a timestamped folder, and adds the copy to ImageSaveList through the
 * dispatcher. The combobox indexes are shared state, and their order must match the branches in
 * SUM_IMAGE and in the filter code.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.IO;

using System.Data;
using System.Threading;

using System.Net.NetworkInformation;
using System.Web;

using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows;
using System.Windows.Input;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Printing;

using 이미지무한생성기.Model;

namespace 이미지무한생성기.ViewModels
{
	/// <summary>
	/// Bindable page view model for the generator screen. It is constructed with the
	/// MainWindowModel, whose VisibleIDX decides whether colour picks are applied.
	/// </summary>
	public class DataViewModel : ObservableObject, IPageViewModel
	{
		//원본 레퍼런스
		MainWindowModel _mainWindowModel;

		private ObservableCollection<ImageFoldinfo> _ImageFileList = new ObservableCollection<ImageFoldinfo>();
		/// <summary>
		/// Source images. Num is a 1-based position string and ImageFoldCheck marks the rows Start
		/// will process. Like every property here, the setter raises OnPropertyChanged with its own
		/// name; Add and Clear notify through the collection itself.
		/// </summary>
		public ObservableCollection<ImageFoldinfo> ImageFileList
		{
			get
			{
				return _ImageFileList;
			}
			set
			{
				_ImageFileList = value;
				OnPropertyChanged("ImageFileList");
			}
		}
		private ObservableCollection<ImageFoldinfo> _ImageSaveList = new ObservableCollection<ImageFoldinfo>();
		/// <summary>
		/// One entry per saved copy. Name holds the full output path, which GoImagelink opens.
		/// </summary>
		public ObservableCollection<ImageFoldinfo> ImageSaveList
		{
			get
			{
				return _ImageSaveList;
			}
			set
			{
				_ImageSaveList = value;
				OnPropertyChanged("ImageSaveList");
			}
		}

		private ObservableCollection<Comboboxinfo> _PageComboboxList = new ObservableCollection<Comboboxinfo>();
		/// <summary>
		/// Copies-per-image choices built from SaveCounts. Start parses the selected item as the
		/// loop count.
		/// </summary>
		public ObservableCollection<Comboboxinfo> PageComboboxList
		{
			get
			{
				return _PageComboboxList;
			}
			set
			{
				_PageComboboxList = value;
				OnPropertyChanged("PageComboboxList");
			}
		}
		private ObservableCollection<Comboboxinfo> _NumComboboxList = new ObservableCollection<Comboboxinfo>();
		/// <summary>
		/// Font sizes for the number stamp: "랜덤" first, then 13 to 100. SUM_IMAGE treats the "랜덤"
		/// entry as a size of 0, which means pick a random size.
		/// </summary>
		public ObservableCollection<Comboboxinfo> NumComboboxList
		{
			get
			{
				return _NumComboboxList;
			}
			set
			{
				_NumComboboxList = value;
				OnPropertyChanged("NumComboboxList");
			}
		}
		private ObservableCollection<Comboboxinfo> _TextNumComboboxList = new ObservableCollection<Comboboxinfo>();
		public ObservableCollection<Comboboxinfo> TextNumComboboxList
		{
			get
			{
				return _TextNumComboboxList;
			}
			set
			{
				_TextNumComboboxList = value;
				OnPropertyChanged("TextNumComboboxList");
			}
		}
		private ObservableCollection<Comboboxinfo> _XyNumComboboxList = new ObservableCollection<Comboboxinfo>();
		/// <summary>
		/// This list and MXyComboboxList are filled from DIC_Locate. The selected index is used
		/// directly as the position code in SUM_IMAGE.
		/// </summary>
		public ObservableCollection<Comboboxinfo> XyNumComboboxList
		{
			get
			{
				return _XyNumComboboxList;
			}
			set
			{
				_XyNumComboboxList = value;
				OnPropertyChanged("XyNumComboboxList");
			}
		}
		private ObservableCollection<Comboboxinfo> _MXyComboboxList = new ObservableCollection<Comboboxinfo>();
		public ObservableCollection<Comboboxinfo> MXyComboboxList
		{
			get
			{
				return _MXyComboboxList;
			}
			set
			{
				_MXyComboboxList = value;
				OnPropertyChanged("MXyComboboxList");
			}
		}
		private ObservableCollection<Comboboxinfo> _ColorComboboxList = new ObservableCollection<Comboboxinfo>();
		/// <summary>
		/// Index 0 means a random colour per stamp and index 1 means a colour picked in a dialog.
		/// MColorComboboxList has the same layout for the text stamp.
		/// </summary>
		public ObservableCollection<Comboboxinfo> ColorComboboxList
		{
			get
			{
				return _ColorComboboxList;
			}
			set
			{
				_ColorComboboxList = value;
				OnPropertyChanged("ColorComboboxList");
			}
		}
		private ObservableCollection<Comboboxinfo> _MColorComboboxList = new ObservableCollection<Comboboxinfo>();
		public ObservableCollection<Comboboxinfo> MColorComboboxList
		{
			get
			{
				return _MColorComboboxList;
			}
			set
			{
				_MColorComboboxList = value;
				OnPropertyChanged("MColorComboboxList");
			}
		}
		private ObservableCollection<Comboboxinfo> _ImageColorsComboboxList = new ObservableCollection<Comboboxinfo>();
		/// <summary>
		/// Filter names from ImageColorWords. The selected index is the filter code used by
		/// CheckImageColor and Start.
		/// </summary>
		public ObservableCollection<Comboboxinfo> ImageColorsComboboxList
		{
			get
			{
				return _ImageColorsComboboxList;
			}
			set
			{
				_ImageColorsComboboxList = value;
				OnPropertyChanged("ImageColorsComboboxList");
			}
		}

		private string _FileName = string.Empty;
		/// <summary>
		/// Shows the folder picked in FileFoldOpen.
		/// </summary>
		public string FileName
		{
			get
			{
				return _FileName;
			}
			set
			{
				_FileName = value;
				OnPropertyChanged("FileName");
			}
		}
		private string _FoldName = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\이미지무한생성기";
		/// <summary>
		/// Output root. Start creates one timestamped folder beneath it per run.
		/// </summary>
		public string FoldName
		{
			get
			{
				return _FoldName;
			}
			set
			{
				_FoldName = value;
				OnPropertyChanged("FoldName");
			}
		}
		private string _MText = string.Empty;
		/// <summary>
		/// Text stamped by ImageSetting and by Start when TextChecked is set.
		/// </summary>
		public string MText
		{
			get
			{
				return _MText;
			}
			set
			{
				_MText = value;
				OnPropertyChanged("MText");
			}
		}
		private string _NumWidth = "36";
		/// <summary>
		/// Column widths kept as strings for binding. SizeChange recomputes all of them except
		/// LookWidth.
		/// </summary>
		public string NumWidth
		{
			get
			{
				return _NumWidth;
			}
			set
			{
				_NumWidth = value;
				OnPropertyChanged("NumWidth");
			}
		}
		private string _NameWidth = "117";
		public string NameWidth
		{
			get
			{
				return _NameWidth;
			}
			set
			{
				_NameWidth = value;
				OnPropertyChanged("NameWidth");
			}
		}
		private string _LookWidth = "60";
		public string LookWidth
		{
			get
			{
				return _LookWidth;
			}
			set
			{
				_LookWidth = value;
				OnPropertyChanged("LookWidth");
			}
		}
		private string _NumWidth2 = "36";
		public string NumWidth2
		{
			get
			{
				return _NumWidth2;
			}
			set
			{
				_NumWidth2 = value;
				OnPropertyChanged("NumWidth2");
			}
		}
		private string _NameWidth2 = "165";
		public string NameWidth2
		{
			get
			{
				return _NameWidth2;
			}
			set
			{
				_NameWidth2 = value;
				OnPropertyChanged("NameWidth2");
			}
		}

		private int _PageComboboxIndex = 0;
		/// <summary>
		/// Index into PageComboboxList. Start reads the item text and parses it as the copy count.
		/// </summary>
		public int PageComboboxIndex
		{
			get
			{
				return _PageComboboxIndex;
			}
			set
			{
				_PageComboboxIndex = value;
				OnPropertyChanged("PageComboboxIndex");
			}
		}
		private int _NumComboboxIndex = 0;
		public int NumComboboxIndex
		{
			get
			{
				return _NumComboboxIndex;
			}
			set
			{
				_NumComboboxIndex = value;
				OnPropertyChanged("NumComboboxIndex");
			}
		}
		private int _TextNumComboboxIndex = 0;
		public int TextNumComboboxIndex
		{
			get
			{
				return _TextNumComboboxIndex;
			}
			set
			{
				_TextNumComboboxIndex = value;
				OnPropertyChanged("TextNumComboboxIndex");
			}
		}
		private int _NumXyComboboxIndex = 0;
		/// <summary>
		/// Position code for the number stamp; TextXyComboboxIndex is the same for the text stamp.
		/// 0 means random and 1 to 9 are the fixed spots in SUM_IMAGE.
		/// </summary>
		public int NumXyComboboxIndex
		{
			get
			{
				return _NumXyComboboxIndex;
			}
			set
			{
				_NumXyComboboxIndex = value;
				OnPropertyChanged("NumXyComboboxIndex");
			}
		}
		private int _TextXyComboboxIndex = 0;
		public int TextXyComboboxIndex
		{
			get
			{
				return _TextXyComboboxIndex;
			}
			set
			{
				_TextXyComboboxIndex = value;
				OnPropertyChanged("TextXyComboboxIndex");
			}
		}
		private int _ColorComboboxIndex = 0;
		public int ColorComboboxIndex
		{
			get
			{
				return _ColorComboboxIndex;
			}
			set
			{
				_ColorComboboxIndex = value;
				OnPropertyChanged("ColorComboboxIndex");
			}
		}
		private int _MColorComboboxIndex = 0;
		public int MColorComboboxIndex
		{
			get
			{
				return _MColorComboboxIndex;
			}
			set
			{
				_MColorComboboxIndex = value;
				OnPropertyChanged("MColorComboboxIndex");
			}
		}
		private int _ImageColorsComboboxIndex = 0;
		public int ImageColorsComboboxIndex
		{
			get
			{
				return _ImageColorsComboboxIndex;
			}
			set
			{
				_ImageColorsComboboxIndex = value;
				OnPropertyChanged("ImageColorsComboboxIndex");
			}
		}
		private ImageFoldinfo _ImageFileSdItem = null;
		public ImageFoldinfo ImageFileSdItem
		{
			get
			{
				return _ImageFileSdItem;
			}
			set
			{
				_ImageFileSdItem = value;
				OnPropertyChanged("ImageFileSdItem");
			}
		}
		private ImageFoldinfo _ImageSaveSdItem = null;
		public ImageFoldinfo ImageSaveSdItem
		{
			get
			{
				return _ImageSaveSdItem;
			}
			set
			{
				_ImageSaveSdItem = value;
				OnPropertyChanged("ImageSaveSdItem");
			}
		}
		private int _ImageFileIndex = 0;
		/// <summary>
		/// Index of the previewed file. GetImage and SUM_IMAGE read
		/// ImageFileList[ImageFileIndex].Path, so it must point at a real row; Test sets it.
		/// </summary>
		public int ImageFileIndex
		{
			get
			{
				return _ImageFileIndex;
			}
			set
			{
				_ImageFileIndex = value;
				OnPropertyChanged("ImageFileIndex");
			}
		}
		private int _ImageSaveIndex = 0;
		public int ImageSaveIndex
		{
			get
			{
				return _ImageSaveIndex;
			}
			set
			{
				_ImageSaveIndex = value;
				OnPropertyChanged("ImageSaveIndex");
			}
		}

		private BitmapImage _SimpleImage;
		/// <summary>
		/// Current preview. Most handlers refuse to act while it is null.
		/// </summary>
		public BitmapImage SimpleImage
		{
			get
			{
				return _SimpleImage;
			}
			set
			{
				_SimpleImage = value;
				OnPropertyChanged("SimpleImage");
			}
		}
		/// <summary>
		/// GDI+ copy of the clicked file, loaded in Test. The colour filter preview always starts
		/// from it, and it stays null until a row is clicked.
		/// </summary>
		protected Bitmap TempImage { get; set; } = null;

		private bool _NumChecked = false;
		/// <summary>
		/// The preview handlers clear TextChecked when this is set and the reverse, while Start
		/// stamps whichever of the two flags are on.
		/// </summary>
		public bool NumChecked
		{
			get
			{
				return _NumChecked;
			}
			set
			{
				_NumChecked = value;
				OnPropertyChanged("NumChecked");
			}
		}
		private bool _TextChecked = false;
		public bool TextChecked
		{
			get
			{
				return _TextChecked;
			}
			set
			{
				_TextChecked = value;
				OnPropertyChanged("TextChecked");
			}
		}
		private bool _ImageColorChecked = false;
		public bool ImageColorChecked
		{
			get
			{
				return _ImageColorChecked;
			}
			set
			{
				_ImageColorChecked = value;
				OnPropertyChanged("ImageColorChecked");
			}
		}
		private bool _KorNameChecked = false;
		/// <summary>
		/// When set, Start puts a random KorWords entry in front of each output file number.
		/// </summary>
		public bool KorNameChecked
		{
			get
			{
				return _KorNameChecked;
			}
			set
			{
				_KorNameChecked = value;
				OnPropertyChanged("KorNameChecked");
			}
		}
		private string _SaveCount1 = "0";
		/// <summary>
		/// Progress counters for Start: SaveCount1 is images done, SaveCount2 is images remaining
		/// and SaveCount3 is images failed. They are kept as strings and parsed again on every
		/// update.
		/// </summary>
		public string SaveCount1
		{
			get
			{
				return _SaveCount1;
			}
			set
			{
				_SaveCount1 = value;
				OnPropertyChanged("SaveCount1");
			}
		}
		private string _SaveCount2 = "0";
		public string SaveCount2
		{
			get
			{
				return _SaveCount2;
			}
			set
			{
				_SaveCount2 = value;
				OnPropertyChanged("SaveCount2");
			}
		}
		private string _SaveCount3 = "0";
		public string SaveCount3
		{
			get
			{
				return _SaveCount3;
			}
			set
			{
				_SaveCount3 = value;
				OnPropertyChanged("SaveCount3");
			}
		}
		private string _Fore1 = "White";
		/// <summary>
		/// Colours of the three progress steps. A step is marked White once reached, together with
		/// the step01 to step03 image in PrograssBarImg.
		/// </summary>
		public string Fore1
		{
			get
			{
				return _Fore1;
			}
			set
			{
				_Fore1 = value;
				OnPropertyChanged("Fore1");
			}
		}
		private string _Fore2 = "#61677e";
		public string Fore2
		{
			get
			{
				return _Fore2;
			}
			set
			{
				_Fore2 = value;
				OnPropertyChanged("Fore2");
			}
		}
		private string _Fore3 = "#61677e";
		public string Fore3
		{
			get
			{
				return _Fore3;
			}
			set
			{
				_Fore3 = value;
				OnPropertyChanged("Fore3");
			}
		}
		private string _PrograssBarImg = "/Resources/Img_process_step01.png";
		public string PrograssBarImg
		{
			get
			{
				return _PrograssBarImg;
			}
			set
			{
				_PrograssBarImg = value;
				OnPropertyChanged("PrograssBarImg");
			}
		}
		private bool _ImageFileCkAll = false;
		/// <summary>
		/// Header checkbox state that ImageFileAllCk copies to every row.
		/// </summary>
		public bool ImageFileCkAll
		{
			get
			{
				return _ImageFileCkAll;
			}
			set
			{
				_ImageFileCkAll = value;
				OnPropertyChanged("ImageFileCkAll");
			}
		}
		private bool _ImageSaveCkAll = false;
		public bool ImageSaveCkAll
		{
			get
			{
				return _ImageSaveCkAll;
			}
			set
			{
				_ImageSaveCkAll = value;
				OnPropertyChanged("ImageSaveCkAll");
			}
		}
		private string _NumColorbg = string.Empty;
		/// <summary>
		/// Colour swatch for the number stamp. It is set to all-zero ARGB, a transparent colour,
		/// when the colour is random.
		/// </summary>
		public string NumColorbg
		{
			get
			{
				return _NumColorbg;
			}
			set
			{
				_NumColorbg = value;
				OnPropertyChanged("NumColorbg");
			}
		}
		private string _TextColorbg = string.Empty;
		public string TextColorbg
		{
			get
			{
				return _TextColorbg;
			}
			set
			{
				_TextColorbg = value;
				OnPropertyChanged("TextColorbg");
			}
		}

		//===========================================================================
		//===========================================================================

		private Options options = new Options();
		/// <summary>
		/// Copy counts offered in PageComboboxList, in display order.
		/// </summary>
		private int[] SaveCounts = { 5, 10, 20, 30, 50, 100 };

		/// <summary>
		/// Keys 0 to 9 are the position codes. 0 is random and 1 to 9 walk a 3x3 grid row by row
		/// from top-left to bottom-right, matching the Xy branches in SUM_IMAGE.
		/// </summary>
		Dictionary<int, string> DIC_Locate = new Dictionary<int, string>() { { 0, "랜덤" }, { 1, "좌측상단" }, { 2, "중앙상단" }, { 3, "우측상단" }, { 4, "좌측중앙" }, { 5, "중앙" }, { 6, "우측중앙" }, { 7, "좌측하단" }, { 8, "중앙하단" }, { 9, "우측하단" }, };
		/// <summary>
		/// Pool of file name prefixes. A word is picked by uniform index, so a word listed twice is
		/// drawn twice as often.
		/// </summary>
		string[] KorWords = {	"가든", "가람", "가람", "가람슬기", "가람휘", "가림", "가온", "가온길", "가온누리", "가온들찬빛", "가온뫼", "가온해", "가이", "가자", "가장",
								"갈", "거늘", "거울", "겨라", "겨레", "겨루", "겨슬", "겨슬", "그리", "그린나래", "글고운", "글길", "기쁨해", "길", "길가온",
								"꽃가람", "꽃내", "꽃내", "꽃내음", "꽃샘", "꽃채운", "꽃초롱", "꽃큰", "나길", "나나", "나라빛", "나라우람", "나라찬", "나래", "나래",
								"나래울", "나려", "나로", "나루해오름", "나봄", "나빛", "나샘", "나슬", "나예", "나오", "난길", "난새", "난슬",
								"날샘", "날애", "남", "남은", "내길", "내꽃", "내담", "노아", "노을", "노을", "누리", "누리보듬", "누리봄", "누리알찬",
								"누림", "눈꽃", "눈솔", "뉘", "늘다", "늘봄", "늘봄", "늘빈", "늘솔길", "늘솜", "늘예솔", "늘찬", "다가", "다빈",
								"다스리", "다슬", "다온", "다올", "다옴", "다와", "다은", "다이", "다참", "다한", "다흰", "다힘", "도담", "도도", "도란",
								"도래", "도손", "도움", "동이", "두나", "두동", "두루", "두메꽃", "두바다찬솔", "두빛나래", "두온", "두힘", "드리", "드리",
								"든솔", "든해", "든해솔", "들샘", "들찬", "들찬길", "라", "라라", "라미", "라별", "라와", "란새", "렁찬", "로다", "로와",
								"로운", "로지", "루다", "루라", "루리", "리네", "리라", "리리", "마디", "마루", "마루", "마루나", "마루한", "마리", "마음",
								"마음새", "말근", "말글", "맑은", "맑은가람", "맑은누리", "매디", "모두가람", "모두다", "모드니", "모든", "모람", "모아", "모은", "모이",
								"모해", "무들", "무슬", "무지개", "물맑", "물보라", "미나", "미나래", "미드미", "미라", "미리별", "바다", "바로찬글", "바론", "바름",
								"밝은빛누리예", "밝음이", "범한", "벼리", "벼리", "별", "별글", "별솔", "별하", "보나", "보늬", "보단", "보담", "보라나", "보람",
								"보르미", "보미", "보미나", "보슬", "보아라", "보예", "봄나", "봄시내", "봄해", "부루", "불 꾼", "비사벌", "비치", "비치나", "빈길",
								"빛글", "빛길", "빛다", "빛솔", "빛초롱", "새길", "새꽃", "새나", "새난", "새누", "새늘", "새론", "새밝", "새솔", "새얀",
								"세련", "세리", "세움", "세이", "세찬", "소리", "소미", "소아", "소예", "솔관", "솔길", "솔빛길", "솔잎", "솔찬", "수련", "수리",
								"슬기", "슬아", "슬아라", "슬예", "슬옹", "슬우", "슬찬", "승아", "승아", "시내", "시원", "아라", "아라", "아란", "아련나래", "아롱별",
								"아름나", "아리솔", "아리알찬", "안찬", "알", "알찬마루", "알찬바로", "알찬해", "얀", "얀별", "얀새", "얼", "엄지", "에가득", "에다",
								"여름", "영글", "예님", "예다움", "외솔", "외솔", "우람늘", "우솔", "움찬", "으뜸", "은새", "은소라", "은솔", "은솜", "은송이",
								"이든샘", "이루리", "이루리라", "이룩", "이솔", "이송이", "이플", "잎새", "자랑", "자올", "잔디", "재마루", "재미", "재바우", "재찬",
								"제나", "제철", "조롱목", "조은", "조히", "종달", "주나", "주리", "주미", "지나", "지니", "지은", "지음", "진나", "진달래",
								"진샘", "진솔", "진이", "차나", "차미", "차분", "차분나래", "차오름", "착히", "찬", "찬내", "찬놀", "찬누리", "찬늘", "찬늘봄", "찬들",
								"찬들", "찬솔", "찬솔나라", "찬솔큰", "찬슬", "찬슬기", "참", "참이", "참이삭", "채움늘", "초고리", "초롬", "초롱", "초롱", "초롱꽃",
								"치리", "크나", "크심", "큰가람", "큰길", "큰깃", "큰꽃", "큰꽃늘", "큰꽃들", "큰나라", "큰나래", "큰돌찬", "큰돛", "큰마루", "큰말",
								"큰맘", "큰모듬", "큰모음", "큰뫼", "큰솔", "큰아", "큰애", "큰재", "큰힘", "클", "키움", "키클", "타고나", "터전", "터큰", "텃골", "텃골돌샘터",
								"토리", "통꽃", "튼동", "튼싹", "튼트나", "튼튼", "틀큰", "티나", "파라", "파라나", "파라미", "파란", "파랑", "파랑새", "퍼리", "펴라",
								"푸르", "푸르나", "푸르내", "푸르니", "푸른나래", "푸른나무", "푸른들", "푸른마을", "풀잎", "풀큰", "풋내", "피네", "피라", "피리", "피어나"
								, "핀아", "하나", "하늬", "하람", "하랑", "하련솔", "하예라", "하예진", "한", "한가람", "한결", "한길찬", "한내", "한내", "한누리", "한별나라",
								"한봄찬", "한빛", "한빛", "한샘가온", "한울", "해가빛", "해긴", "해길", "해나", "해늘", "해님꽃", "해련", "해비치", "해사랑해", "해샘찬",
								"해솔", "해찬나래", "해찬솔", "환찬", "환히찬", "횃불", "희라", "흰가람", "흰꽃", "힘차", "힘찬", };

		/// <summary>
		/// Keys 0 to 6 are filter codes: 0 none, 1 random, and 2 to 6 select GaryConvert, Invert,
		/// RColorConvert, GColorConvert and BColorConvert in the pixel loops.
		/// </summary>
		Dictionary<int, string> ImageColorWords = new Dictionary<int, string>() { { 0, "없음" }, { 1, "랜덤" }, { 2, "흑백" }, { 3, "색반전" }, { 4, "빨강강조" }, { 5, "초록강조" }, { 6, "파랑강조" }, };
		//===========================================================================
		//===========================================================================
		//===========================================================================

		public string Name
		{
			get
			{
				return "MyPageViewModel";
			}
		}

		/// <summary>
		/// The single generation thread. Start reads IsAlive to choose between stopping a run and
		/// starting a new one.
		/// </summary>
		public Thread Thr_Worker;

		/// <summary>
		/// Fills every combobox list once. Each list then has 89 entries, so index k means size
		/// k+12. For example, index 1 is 13 and index 88 is 100.
		/// </summary>
		public DataViewModel(MainWindowModel mainWindowModel)
		{
			_mainWindowModel = mainWindowModel;

			foreach (int x in SaveCounts)
			{
				Comboboxinfo os = new Comboboxinfo();
				os.item = x.ToString();
				PageComboboxList.Add(os);
			}

			// The same randomSize instance goes into both size lists, and randomColor and
			// pickColor are shared by both colour lists in the same way.
			Comboboxinfo randomSize = new Comboboxinfo();
			randomSize.item = "랜덤";
			NumComboboxList.Add(randomSize);
			TextNumComboboxList.Add(randomSize);
			for (int size = 13; size <= 100; size++)
			{
				Comboboxinfo os = new Comboboxinfo();
				os.item = size.ToString();
				NumComboboxList.Add(os);
				TextNumComboboxList.Add(os);
			}

			foreach (var x in DIC_Locate)
			{
				Comboboxinfo numXy = new Comboboxinfo();
				Comboboxinfo textXy = new Comboboxinfo();
				numXy.item = x.Value;
				textXy.item = x.Value;
				XyNumComboboxList.Add(numXy);
				MXyComboboxList.Add(textXy);
			}

			Comboboxinfo randomColor = new Comboboxinfo();
			randomColor.item = "랜덤";
			ColorComboboxList.Add(randomColor);
			MColorComboboxList.Add(randomColor);
			Comboboxinfo pickColor = new Comboboxinfo();
			pickColor.item = "지정";
			ColorComboboxList.Add(pickColor);
			MColorComboboxList.Add(pickColor);

			foreach (var x in ImageColorWords)
			{
				Comboboxinfo os = new Comboboxinfo();
				os.item = x.Value;
				ImageColorsComboboxList.Add(os);
			}
		}


		/// <summary>
		/// Each command is created on first access and cached in its backing field, so the binding
		/// always gets the same instance.
		/// </summary>
		public ICommand FileFoldOpenCommand
		{
			get
			{
				if (_FileFoldOpenCommand == null)
				{
					_FileFoldOpenCommand = new RelayCommand(
					param => FileFoldOpen());
				}
				return _FileFoldOpenCommand;
			}
		}

		public ICommand FileOpenCommand
		{
			get
			{
				if (_FileOpenCommand == null)
				{
					_FileOpenCommand = new RelayCommand(
					param => FileOpen());
				}
				return _FileOpenCommand;
			}
		}

		public ICommand CheckDeleteCommand
		{
			get
			{
				if (_CheckDeleteCommand == null)
				{
					_CheckDeleteCommand = new RelayCommand(
					param => CheckDelete());
				}
				return _CheckDeleteCommand;
			}
		}
		public ICommand AllDeleteCommand
		{
			get
			{
				if (_AllDeleteCommand == null)
				{
					_AllDeleteCommand = new RelayCommand(
					param => AllDelete());
				}
				return _AllDeleteCommand;
			}
		}
		public ICommand SavePathCommand
		{
			get
			{
				if (_SavePathCommand == null)
				{
					_SavePathCommand = new RelayCommand(
					param => SavePath());
				}
				return _SavePathCommand;
			}
		}
		public ICommand GetImageCommand
		{
			get
			{
				if (_GetImageCommand == null)
				{
					_GetImageCommand = new RelayCommand(
					param => GetImage());
				}
				return _GetImageCommand;
			}
		}
		/// <summary>
		/// Despite its name, this command runs ImageSetting, which stamps MText on the preview.
		/// </summary>
		public ICommand TextSettingCommand
		{
			get
			{
				if (_TextSettingCommand == null)
				{
					_TextSettingCommand = new RelayCommand(
					param => ImageSetting());
				}
				return _TextSettingCommand;
			}
		}
		/// <summary>
		/// Receives the clicked ImageFoldinfo row as its parameter and hands it to Test.
		/// </summary>
		public ICommand TestBtn
		{
			get
			{
				if (_TestBtn == null)
				{
					_TestBtn = new RelayCommand(
					param => Test(param));
				}
				return _TestBtn;
			}
		}
		public ICommand CheckNumCommand
		{
			get
			{
				if (_CheckNumCommand == null)
				{
					_CheckNumCommand = new RelayCommand(
					param => CheckNum());
				}
				return _CheckNumCommand;
			}
		}
		public ICommand NumComboboxCommand
		{
			get
			{
				if (_NumComboboxCommand == null)
				{
					_NumComboboxCommand = new RelayCommand(
					param => NumCombobox());
				}
				return _NumComboboxCommand;
			}
		}
		public ICommand CheckTextCommand
		{
			get
			{
				if (_CheckTextCommand == null)
				{
					_CheckTextCommand = new RelayCommand(
					param => CheckText());
				}
				return _CheckTextCommand;
			}
		}
		public ICommand CheckImageColorCommand
		{
			get
			{
				if (_CheckImageColorCommand == null)
				{
					_CheckImageColorCommand = new RelayCommand(
					param => CheckImageColor());
				}
				return _CheckImageColorCommand;
			}
		}
		/// <summary>
		/// Clears only the preview. The file lists stay untouched.
		/// </summary>
		public ICommand ImageDeleteCommand
		{
			get
			{
				if (_ImageDeleteCommand == null)
				{
					_ImageDeleteCommand = new RelayCommand(
					param => SimpleImage = null);
				}
				return _ImageDeleteCommand;
			}
		}
		public ICommand ImageSaveCommand
		{
			get
			{
				if (_ImageSaveCommand == null)
				{
					_ImageSaveCommand = new RelayCommand(
					param => ImageSave());
				}
				return _ImageSaveCommand;
			}
		}
		public ICommand StartCommand
		{
			get
			{
				if (_StartCommand == null)
				{
					_StartCommand = new RelayCommand(
					param => Start());
				}
				return _StartCommand;
			}
		}
		public ICommand GoImagelinkCommand
		{
			get
			{
				if (_GoImagelinkCommand == null)
				{
					_GoImagelinkCommand = new RelayCommand(
					param => GoImagelink());
				}
				return _GoImagelinkCommand;
			}
		}
		public ICommand ImageFileAllCkCommand
		{
			get
			{
				if (_ImageFileAllCkCommand == null)
				{
					_ImageFileAllCkCommand = new RelayCommand(
					param => ImageFileAllCk());
				}
				return _ImageFileAllCkCommand;
			}
		}
		public ICommand ImageSaveAllCkCommand
		{
			get
			{
				if (_ImageSaveAllCkCommand == null)
				{
					_ImageSaveAllCkCommand = new RelayCommand(
					param => ImageSaveAllCk());
				}
				return _ImageSaveAllCkCommand;
			}
		}
		public ICommand NumColorCommand
		{
			get
			{
				if (_NumColorCommand == null)
				{
					_NumColorCommand = new RelayCommand(
					param => NumColor());
				}
				return _NumColorCommand;
			}
		}
		public ICommand TextColorCommand
		{
			get
			{
				if (_TextColorCommand == null)
				{
					_TextColorCommand = new RelayCommand(
					param => TextColor());
				}
				return _TextColorCommand;
			}
		}

		private ICommand _FileFoldOpenCommand;
		private ICommand _FileOpenCommand;
		private ICommand _CheckDeleteCommand;
		private ICommand _AllDeleteCommand;
		private ICommand _SavePathCommand;
		private ICommand _GetImageCommand;
		private ICommand _TextSettingCommand;
		private ICommand _TestBtn;
		private ICommand _CheckNumCommand;
		private ICommand _NumComboboxCommand;
		private ICommand _CheckTextCommand;
		private ICommand _CheckImageColorCommand;
		private ICommand _ImageDeleteCommand;
		private ICommand _ImageSaveCommand;
		private ICommand _StartCommand;
		private ICommand _GoImagelinkCommand;
		private ICommand _ImageFileAllCkCommand;
		private ICommand _ImageSaveAllCkCommand;
		private ICommand _NumColorCommand;
		private ICommand _TextColorCommand;
		//===========================================================================
		//===========================================================================
		//===========================================================================
		public void SizeChange()
		{
			double w = Module_Main._MainWindow.ActualWidth;
			double WS = w * 0.42;

			NumWidth = (WS * 0.08).ToString();
			NumWidth2 = (WS * 0.08).ToString();
			NameWidth = (WS * 0.26).ToString();
			NameWidth2 = (WS * 0.35).ToString();
		}
		/// <summary>
		/// Applies the number colour choice, then redraws the preview with a fresh random number.
		/// </summary>
		public void NumColor()
		{
			if (SimpleImage == null)
			{
				Module_Main.ShowMessageBox(null, "선택된 이미지가 없습니다. 파일을 불러온 후 이미지를 선택해주세요.");
				// Snaps the combobox back to the random entry when there is nothing to preview.
				ColorComboboxIndex = 0;
			}
			else
			{
				if(_mainWindowModel.VisibleIDX == 3)
				{
					// Stores the colour type. When it is 0, SUM_IMAGE ignores the stored colour
					// and draws a new random one for each stamp.
					options.ColType_RandNum = ColorComboboxIndex;
					System.Windows.Media.Color mc = new System.Windows.Media.Color();
					if (ColorComboboxIndex == 0)
					{
						// Each Random is seeded from a new Guid hash. This keeps instances created
						// back to back from sharing a time-based seed and returning the same
						// values.
						System.Drawing.Color c = System.Drawing.Color.FromArgb(new Random(Guid.NewGuid().GetHashCode()).Next(256), new Random(Guid.NewGuid().GetHashCode()).Next(256), new Random(Guid.NewGuid().GetHashCode()).Next(256));
						options.Col_RandNum = c;

						// A random colour has no single value to show, so the swatch is set to
						// all-zero ARGB.
						mc.A = 0;
						mc.R = 0;
						mc.G = 0;
						mc.B = 0;
						NumColorbg = mc.ToString();

						NumChecked = true;
						TextChecked = false;
						SUM_IMAGE(new Random(Guid.NewGuid().GetHashCode()).Next(99999, 1000000).ToString() + new Random(Guid.NewGuid().GetHashCode()).Next(99999, 999999).ToString());
					}
					else if (ColorComboboxIndex == 1)
					{
						// Colour from the dialog. It is Black if the dialog is cancelled.
						System.Drawing.Color c = MirSelColor();
						options.Col_RandNum = c;

						mc.A = c.A;
						mc.R = c.R;
						mc.G = c.G;
						mc.B = c.B;
						NumColorbg = mc.ToString();

						NumChecked = true;
						TextChecked = false;
						SUM_IMAGE(new Random(Guid.NewGuid().GetHashCode()).Next(99999, 1000000).ToString() + new Random(Guid.NewGuid().GetHashCode()).Next(99999, 999999).ToString());
					}
				}
			}
		}
		/// <summary>
		/// Same flow as NumColor, but for the text stamp. It reloads the plain preview instead of
		/// stamping, and the text is drawn later by ImageSetting.
		/// </summary>
		public void TextColor()
		{
			if (SimpleImage == null)
			{
				Module_Main.ShowMessageBox(null, "선택된 이미지가 없습니다. 파일을 불러온 후 이미지를 선택해주세요.");
				MColorComboboxIndex = 0;
			}
			else
			{
				if (_mainWindowModel.VisibleIDX == 3)
				{
					options.ColType_RandText = MColorComboboxIndex;
					if (MColorComboboxIndex == 0)
					{
						System.Drawing.Color c = System.Drawing.Color.FromArgb(new Random(Guid.NewGuid().GetHashCode()).Next(256), new Random(Guid.NewGuid().GetHashCode()).Next(256), new Random(Guid.NewGuid().GetHashCode()).Next(256));
						options.Col_RandText = c;

						System.Windows.Media.Color mc = new System.Windows.Media.Color();
						mc.A = 0;
						mc.R = 0;
						mc.G = 0;
						mc.B = 0;

						NumChecked = false;
						TextChecked = true;
						TextColorbg = mc.ToString();

						GetImage();
					}
					else if (MColorComboboxIndex == 1)
					{
						System.Drawing.Color c = MirSelColor();
						options.Col_RandText = c;

						System.Windows.Media.Color mc = new System.Windows.Media.Color();
						mc.A = c.A;
						mc.R = c.R;
						mc.G = c.G;
						mc.B = c.B;

						NumChecked = false;
						TextChecked = true;
						TextColorbg = mc.ToString();
						GetImage();
					}
				}
			}
		}
		/// <summary>
		/// Opens the Windows Forms colour dialog. It returns Black when the dialog is cancelled or
		/// throws.
		/// </summary>
		public System.Drawing.Color MirSelColor()
		{
			try
			{
				System.Windows.Forms.ColorDialog sc = new System.Windows.Forms.ColorDialog();
				if (sc.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					return sc.Color;
				}
				else
				{
					return System.Drawing.Color.Black;
				}
			}
			catch (Exception)
			{
				return System.Drawing.Color.Black;
			}
		}
		/// <summary>
		/// Copies the header checkbox state to every row. It does nothing on an empty list.
		/// </summary>
		public void ImageFileAllCk()
		{
			if (ImageFileList.Count == 0) return;
			if (ImageFileCkAll)
			{
				foreach (var x in ImageFileList)
				{
					x.ImageFoldCheck = true;
				}
			}
			else
			{
				foreach (var x in ImageFileList)
				{
					x.ImageFoldCheck = false;
				}
			}
		}
		public void ImageSaveAllCk()
		{
			if (ImageSaveList.Count == 0) return;
			if (ImageSaveCkAll)
			{
				foreach (var x in ImageSaveList)
				{
					x.ImageFoldCheck = true;
				}
			}
			else
			{
				foreach (var x in ImageSaveList)
				{
					x.ImageFoldCheck = false;
				}
			}
		}
		/// <summary>
		/// Adds every file directly inside the chosen folder whose lower-cased extension is in
		/// options.photoeExtensions. Subfolders are not searched.
		/// </summary>
		public void FileFoldOpen()
		{
			System.Windows.Forms.FolderBrowserDialog up = new System.Windows.Forms.FolderBrowserDialog();
			if (up.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{

				System.IO.DirectoryInfo Path = new System.IO.DirectoryInfo(up.SelectedPath);
				FileName = up.SelectedPath;
				foreach (System.IO.FileInfo File in Path.GetFiles())
				{
					if (options.photoeExtensions.Count(x => x.Equals(File.Extension.ToLower())) > 0)
						Add_Image(File.FullName);
				}
			}
		}
		/// <summary>
		/// Adds one file picked through a dialog whose filter comes from options.Filter.
		/// </summary>
		public void FileOpen()
		{
			System.Windows.Forms.OpenFileDialog up = new System.Windows.Forms.OpenFileDialog();
			up.Filter = "그림파일|" + options.Filter;
			if (up.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				FileName = up.FileName;
				Add_Image(up.FileName);
			}
		}
		/// <summary>
		/// Num is computed before Add, so the new row gets Count+1. Name is the text after the last
		/// backslash, so C:\a\b.png becomes b.png. The new row also becomes the selected item.
		/// </summary>
		private void Add_Image(string Path)
		{
			ImageFoldinfo os = new ImageFoldinfo();
			os.ImageFoldCheck = false;
			os.Num = (ImageFileList.Count + 1).ToString();
			os.Name = Path.Substring(Path.LastIndexOf('\\') + 1);
			os.Path = Path;
			ImageFileList.Add(os);
			ImageFileSdItem = os;
		}
		/// <summary>
		/// After a Yes confirmation, removes the checked rows and renumbers the rest from 1. For
		/// example, rows 1, 2 and 3 with row 2 checked leave rows numbered 1 and 2.
		/// </summary>
		public void CheckDelete()
		{
			if (ImageFileList.Count > 0)
			{
				Module_Main.ShowMessageBoxYesNo(null, "정말 삭제하시겠습니까?");
				if (Module_Main.MessageBox)
				{
					// Builds the survivor list before Clear, because Clear empties the collection
					// the query reads from.
					List<ImageFoldinfo> os_ImageFileList = ImageFileList.Where(s => s.ImageFoldCheck == false).ToList();
					ImageFileList.Clear();

					int i = 1;
					foreach (var x in os_ImageFileList)
					{
						x.Num = (i++).ToString();
						ImageFileList.Add(x);
					}
					SimpleImage = null;
					// Resets the shared answer flag so the next Yes/No prompt starts from No.
					Module_Main.MessageBox = false;
				}
			}
			else
			{
				Module_Main.ShowMessageBox(null, "리스트에 이미지가 없습니다.");
			}
		}

		/// <summary>
		/// After a Yes confirmation, empties the source list and the preview.
		/// </summary>
		public void AllDelete()
		{
			if (ImageFileList.Count > 0)
			{
				Module_Main.ShowMessageBoxYesNo(null, "정말 삭제하시겠습니까?");
				if (Module_Main.MessageBox)
				{
					ImageFileList.Clear();
					SimpleImage = null;
					Module_Main.MessageBox = false;
				}
			}
			else
			{
				Module_Main.ShowMessageBox(null, "리스트에 이미지가 없습니다.");
			}
		}
		/// <summary>
		/// Stores the chosen folder both in options.SavePath and in FoldName. Start builds its
		/// output from FoldName.
		/// </summary>
		public void SavePath()
		{
			System.Windows.Forms.FolderBrowserDialog up = new System.Windows.Forms.FolderBrowserDialog();
			if (up.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				options.SavePath = FoldName = up.SelectedPath;

		}
		/// <summary>
		/// Reloads the selected file into the preview. OnLoad reads the whole file during EndInit,
		/// and a load error only goes to debug output, leaving the preview as it was.
		/// </summary>
		public void GetImage()
		{
			try
			{
				BitmapImage bitMap = new BitmapImage();
				bitMap.BeginInit();
				bitMap.UriSource = new Uri(ImageFileList[ImageFileIndex].Path, UriKind.Absolute);
				bitMap.CacheOption = BitmapCacheOption.OnLoad;
				bitMap.EndInit();
				SimpleImage = bitMap;
			}
			catch (Exception ex)
			{
				Debug.WriteLine(ex.Message);
			}
		}
		/// <summary>
		/// Stamps MText on the preview using the text size, position and colour settings.
		/// </summary>
		public void ImageSetting()
		{
			if (SimpleImage == null)
			{
				Module_Main.ShowMessageBox(null, "선택된 이미지가 없습니다. 파일을 불러온 후 이미지를 선택해주세요.");
			}
			else
			{
				NumChecked = false;
				TextChecked = true;
				SUM_IMAGE(MText);
			}
		}

		/// <summary>
		/// Encodes the WPF image as BMP into memory and builds a GDI+ Bitmap from it. The second
		/// Bitmap is a copy, so the result does not depend on the stream the using block disposes.
		/// </summary>
		private Bitmap BitmapImage2Bitmap(BitmapImage bitmapImage)
		{
			using (MemoryStream outStream = new MemoryStream())
			{
				BitmapEncoder enc = new BmpBitmapEncoder();
				enc.Frames.Add(BitmapFrame.Create(bitmapImage));
				enc.Save(outStream);
				System.Drawing.Bitmap tmp = new System.Drawing.Bitmap(outStream);
				return new System.Drawing.Bitmap(tmp);
			}
		}

		/// <summary>
		/// Has two modes. With an image, it draws on that image and returns it. Without one, it
		/// reloads the selected file, draws on it, puts the result in SimpleImage and returns null.
		/// Any TEXT that parses as a double, including a numeric MText, takes the number size,
		/// position and colour settings.
		/// </summary>
		private Bitmap SUM_IMAGE(string TEXT, System.Drawing.Image image = null)
		{
			Bitmap tmp_Bitmap = null;
			//=======================================================================

			if (image != null)
				tmp_Bitmap = (Bitmap)image;
			else
			{
				// With no preview there is nothing to draw on, so the preview path stops here.
				if (SimpleImage == null) return null;
				tmp_Bitmap = new Bitmap(ImageFileList[ImageFileIndex].Path);
			}

			using (var graph = Graphics.FromImage(tmp_Bitmap))
			{
				// 0 means no size was chosen, and a random size is picked further down.
				int NumFont = 0;

				if (TextNumComboboxList[TextNumComboboxIndex].item != "랜덤")
				{
					NumFont = int.Parse(TextNumComboboxList[TextNumComboboxIndex].item);
				}

				int Xy = TextXyComboboxIndex;
				int Ct = options.ColType_RandText;
				System.Drawing.Color Cc = options.Col_RandText;
				// Parsing succeeds for the random digit strings, which switches every setting over
				// to the number stamp. A parse failure keeps the text settings.
				try
				{
					double x = double.Parse(TEXT);
					NumFont = 0;

					if (NumComboboxList[NumComboboxIndex].item != "랜덤")
					{
						NumFont = int.Parse(NumComboboxList[NumComboboxIndex].item);
					}

					Xy = NumXyComboboxIndex;
					Ct = options.ColType_RandNum;
					Cc = options.Col_RandNum;
				}
				catch (Exception)
				{
				}

				// Colour type 0 draws a new random colour for every stamp, including every copy in
				// a Start run.
				if (Ct == 0)
					Cc = System.Drawing.Color.FromArgb(new Random(Guid.NewGuid().GetHashCode()).Next(256), new Random(Guid.NewGuid().GetHashCode()).Next(256), new Random(Guid.NewGuid().GetHashCode()).Next(256));

				// The Label is never shown. It only measures the text through PreferredWidth and
				// PreferredHeight for placement.
				System.Windows.Forms.Label lb = new System.Windows.Forms.Label();
				lb.AutoSize = true;
				lb.Text = TEXT;

				// Next(13, 100) yields 13 to 99. The font is then created one point larger than
				// NumFont.
				if (NumFont == 0) NumFont = new Random(Guid.NewGuid().GetHashCode()).Next(13, 100);
				lb.Font = new System.Drawing.Font("맑은 고딕", NumFont + 1, System.Drawing.FontStyle.Regular, GraphicsUnit.Point);

				// Starting rectangle, which sets the width and height the text is clipped to. For
				// PreferredWidth 200 and PreferredHeight 50, the size is 225 by 240.
				RectangleF stringRect = new RectangleF(20, tmp_Bitmap.Height - lb.Height - 10, lb.PreferredWidth + (lb.PreferredWidth / 8), lb.PreferredHeight + (lb.PreferredWidth - 10));

				// The nine fixed spots in position-code order, each keeping a 10-pixel margin. For
				// an 800x600 image and a 200x50 label, the centre is (300,275) and the
				// bottom-right is (590,540).
				var SpotList = new List<Dictionary<int, int>>
				{
					new Dictionary<int, int> { { 10, 10 } },
					new Dictionary<int, int> { { (tmp_Bitmap.Width - lb.PreferredWidth) / 2, 10 } },
					new Dictionary<int, int> { { tmp_Bitmap.Width - lb.PreferredWidth - 10, 10 } },
					new Dictionary<int, int> { { 10, (tmp_Bitmap.Height - lb.PreferredHeight) / 2 } },
					new Dictionary<int, int> { { (tmp_Bitmap.Width - lb.PreferredWidth) / 2, (tmp_Bitmap.Height - lb.PreferredHeight) / 2 } },
					new Dictionary<int, int> { { tmp_Bitmap.Width - lb.PreferredWidth - 10, (tmp_Bitmap.Height - lb.PreferredHeight) / 2 } },
					new Dictionary<int, int> { { 10, tmp_Bitmap.Height - lb.PreferredHeight - 10 } },
					new Dictionary<int, int> { { (tmp_Bitmap.Width - lb.PreferredWidth) / 2, tmp_Bitmap.Height - lb.PreferredHeight - 10 } },
					new Dictionary<int, int> { { tmp_Bitmap.Width - lb.PreferredWidth - 10, tmp_Bitmap.Height - lb.PreferredHeight - 10 } },
				};
				// Random position: one of the nine spots, picked with equal chance.
				if (Xy == 0)
				{
					var spot = SpotList[new Random(Guid.NewGuid().GetHashCode()).Next(0, SpotList.Count)];
					stringRect.X = spot.ToArray()[0].Key;
					stringRect.Y = spot.ToArray()[0].Value;
				}
				else if (Xy == 1)
				{
					stringRect.X = 10;
					stringRect.Y = 10;
				}
				else if (Xy == 2)
				{
					stringRect.X = (tmp_Bitmap.Width - lb.PreferredWidth) / 2;
					stringRect.Y = 10;
				}
				else if (Xy == 3)
				{
					stringRect.X = tmp_Bitmap.Width - lb.PreferredWidth - 10;
					stringRect.Y = 10;
				}
				else if (Xy == 4)
				{
					stringRect.X = 10;
					stringRect.Y = (tmp_Bitmap.Height - lb.PreferredHeight) / 2;
				}
				else if (Xy == 5)
				{
					stringRect.X = (tmp_Bitmap.Width - lb.PreferredWidth) / 2;
					stringRect.Y = (tmp_Bitmap.Height - lb.PreferredHeight) / 2;
				}
				else if (Xy == 6)
				{
					stringRect.X = tmp_Bitmap.Width - lb.PreferredWidth - 10;
					stringRect.Y = (tmp_Bitmap.Height - lb.PreferredHeight) / 2;
				}
				else if (Xy == 7)
				{
					stringRect.X = 10;
					stringRect.Y = tmp_Bitmap.Height - lb.PreferredHeight - 10;
				}
				else if (Xy == 8)
				{
					stringRect.X = (tmp_Bitmap.Width - lb.PreferredWidth) / 2;
					stringRect.Y = tmp_Bitmap.Height - lb.PreferredHeight - 10;
				}
				else if (Xy == 9)
				{
					stringRect.X = tmp_Bitmap.Width - lb.PreferredWidth - 10;
					stringRect.Y = tmp_Bitmap.Height - lb.PreferredHeight - 10;
				}
				// Antialiasing and high-quality settings so the text edges are smooth.
				graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				graph.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
				graph.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
				using (SolidBrush brush = new SolidBrush(Cc))
					graph.DrawString(lb.Text, lb.Font, brush, stringRect);
				graph.Flush();
				lb.Font.Dispose();
				lb.Dispose();
			}

			// An image passed in by Start is returned with the text drawn on it. The preview path
			// instead converts the result for display.
			if (image != null)
			{
				return tmp_Bitmap;
			}
			else
			{
				try
				{
					// Saves as BMP into a stream and loads it with OnLoad, so the preview holds
					// decoded pixels.
					BitmapImage tmp = new BitmapImage();
					MemoryStream ts = new MemoryStream();
					tmp_Bitmap.Save(ts, System.Drawing.Imaging.ImageFormat.Bmp);

					tmp.BeginInit();
					tmp.StreamSource = ts;
					tmp.CacheOption = BitmapCacheOption.OnLoad;
					tmp.EndInit();
					SimpleImage = tmp;
				}
				catch { }
				tmp_Bitmap.Dispose();

				return null;
			}
		}
		/// <summary>
		/// Row click handler. It records the row index, loads TempImage for the filter preview and
		/// shows the file.
		/// </summary>
		public void Test(object p)
		{
			ImageFoldinfo OS_IFoldinfo = p as ImageFoldinfo;

			ImageFileIndex = ImageFileList.IndexOf(OS_IFoldinfo);

			// TempImage stays as loaded from the file, so filter previews always start from the
			// unfiltered picture.
			TempImage?.Dispose();
			TempImage = System.Drawing.Image.FromFile(OS_IFoldinfo.Path) as Bitmap;
			Debug.WriteLine(OS_IFoldinfo.Path);
			GetImage();
		}
		/// <summary>
		/// Checking the number option stamps a fresh random number on the preview, and unchecking
		/// reloads the plain file.
		/// </summary>
		public void CheckNum()
		{
			if (SimpleImage == null)
			{
				Module_Main.ShowMessageBox(null, "선택된 이미지가 없습니다. 파일을 불러온 후 이미지를 선택해주세요.");
				NumChecked = false;
			}
			else
			{
				if (NumChecked)
				{
					TextChecked = false;
					// Next(99999, 1000000) gives 99999 to 999999 and Next(99999, 999999) gives
					// 99999 to 999998. The joined string is 10 to 12 digits, for example "123456"
					// plus "654321" gives "123456654321".
					SUM_IMAGE(new Random(Guid.NewGuid().GetHashCode()).Next(99999, 1000000).ToString() + new Random(Guid.NewGuid().GetHashCode()).Next(99999, 999999).ToString());
				}
				else
					GetImage();
			}
		}
		/// <summary>
		/// After a size change, redraws the number preview only while the option is checked. With
		/// no preview it clears the check.
		/// </summary>
		public void NumCombobox()
		{
			if (SimpleImage != null)
			{
				if (NumChecked)
				{
					TextChecked = false;
					SUM_IMAGE(new Random(Guid.NewGuid().GetHashCode()).Next(99999, 1000000).ToString() + new Random(Guid.NewGuid().GetHashCode()).Next(99999, 999999).ToString());
				}
			}
			else
				NumChecked = false;
		}
		/// <summary>
		/// Both branches reload the plain preview. Text is only drawn when ImageSetting runs.
		/// </summary>
		public void CheckText()
		{
			if (SimpleImage == null)
			{
				Module_Main.ShowMessageBox(null, "선택된 이미지가 없습니다. 파일을 불러온 후 이미지를 선택해주세요.");
				TextChecked = false;
			}
			else
			{
				if (TextChecked)
				{
					NumChecked = false;

					GetImage();
				}
				else
					GetImage();
			}
		}
		/// <summary>
		/// Previews the selected colour filter on TempImage. With the filter off, it reloads the
		/// plain file.
		/// </summary>
		public void CheckImageColor()
		{
			if (ImageColorChecked)
			{
				int Cic = ImageColorsComboboxIndex;

				// Nothing to filter until a row has been clicked.
				if (TempImage == null)
				{
					return;
				}

				if (Cic == 0)
				{
					GetImage();
				}
				else
				{
					// Random filter: draws 0 to 6 until the result is not 1. This gives 0 or one
					// of 2 to 6, each with equal chance.
					if (Cic == 1)
					{
						while (true)
						{
							Cic = new Random(Guid.NewGuid().GetHashCode()).Next(0, 7);
							if (Cic == 1)
								continue;
							else break;
						}
						// A random 0 means no filter, so the preview is left as it is.
						if (Cic == 0) return;
					}

					System.Drawing.Color SC;
					// Works on a clone so TempImage stays unfiltered for the next choice.
					Bitmap CTmpImg = TempImage.Clone() as Bitmap;

					ImageConvert IP = new ImageConvert();
					// Visits every pixel and passes it by ref to the ImageConvert method chosen by
					// Cic, then writes it back.
					for (int h = 0; h < CTmpImg.Width; h++)
					{
						for (int m = 0; m < CTmpImg.Height; m++)
						{
							SC = CTmpImg.GetPixel(h, m);
							if (Cic == 2) IP.GaryConvert(ref SC);
							else if (Cic == 3) IP.Invert(ref SC);
							else if (Cic == 4) IP.RColorConvert(ref SC);
							else if (Cic == 5) IP.GColorConvert(ref SC);
							else if (Cic == 6) IP.BColorConvert(ref SC);

							CTmpImg.SetPixel(h, m, SC);
						}
					}
					// Same BMP stream conversion as in SUM_IMAGE, so the filtered bitmap can be
					// shown.
					BitmapImage tmp = new BitmapImage();
					MemoryStream ts = new MemoryStream();
					CTmpImg.Save(ts, System.Drawing.Imaging.ImageFormat.Bmp);
					CTmpImg.Dispose();

					tmp.BeginInit();
					tmp.StreamSource = ts;
					tmp.CacheOption = BitmapCacheOption.OnLoad;
					tmp.EndInit();
					SimpleImage = tmp;
				}
			}
			else
			{
				// With the filter off and nothing clicked yet, there is nothing to restore.
				if (TempImage == null) return;

				GetImage();
			}
		}
		/// <summary>
		/// Returns every setting, list, counter and progress indicator to its starting value, and
		/// resets the output root to the desktop folder.
		/// </summary>
		public void DataReset()
		{
			PageComboboxIndex = 0;
			NumComboboxIndex = 0;
			NumXyComboboxIndex = 0;
			ColorComboboxIndex = 0;
			ImageColorsComboboxIndex = 0;
			TextNumComboboxIndex = 0;
			TextXyComboboxIndex = 0;
			MColorComboboxIndex = 0;

			ImageFileList.Clear();
			ImageSaveList.Clear();

			KorNameChecked = false;
			NumChecked = false;
			TextChecked = false;
			ImageColorChecked = false;
			MText = string.Empty;
			PrograssBarImg = "/Resources/Img_process_step01.png";
			Fore1 = "White";
			Fore2 = "#61677e";
			Fore3 = "#61677e";

			SimpleImage = null;
			SaveCount1 = "0";
			SaveCount2 = "0";
			SaveCount3 = "0";

			FileName = "";
			FoldName = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\이미지무한생성기";
			System.Windows.Media.Color NC = new System.Windows.Media.Color();
			NC.A = 0;
			NC.R = 0;
			NC.G = 0;
			NC.B = 0;
			NumColorbg = NC.ToString();
			TextColorbg = NC.ToString();

			// ColorComboboxIndex and MColorComboboxIndex are 0 here, so the number and text colour
			// types go back to random.
			options.ColType_RandText = MColorComboboxIndex;
			options.ColType_RandNum = ColorComboboxIndex;
		}

		/// <summary>
		/// Writes the current preview to the same fixed desktop file every time.
		/// </summary>
		public void ImageSave()
		{
			if (SimpleImage == null)
			{
				Module_Main.ShowMessageBox(null, "선택된 이미지가 없습니다. 파일을 불러온 후 이미지를 선택해주세요.");
			}
			else
			{
				Bitmap tmp = BitmapImage2Bitmap(SimpleImage);
				tmp.Save(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\이미지무한생성기.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
				Module_Main.ShowMessageBox(null, "바탕화면에 이미지무한생성기.jpg 저장완료");
			}
		}
		/// <summary>
		/// Starts a generation run, or stops the current one after confirmation if the worker is
		/// still alive.
		/// </summary>
		public void Start()
		{
			if (Thr_Worker != null && Thr_Worker.IsAlive)
			{
				Module_Main.ShowMessageBoxYesNo(null, "작업중입니다. 중지하시겠습니까?");
				if (Module_Main.MessageBox)
				{
					Thr_Worker.Abort();
					Module_Main.MessageBox = false;
				}
			}
			else
			{
				// A run needs at least one checked row.
				if (ImageFileList.Where(x => x.ImageFoldCheck == true).Count() < 1)
				{
					Module_Main.ShowMessageBox(null, "작업할 이미지를 선택(체크)해주세요.");
					return;
				}

				// Clears the counters, the progress step and ImageSaveList before the thread
				// starts.
				SaveCount1 = "0";
				SaveCount2 = "0";
				SaveCount3 = "0";
				Fore1 = "White";
				Fore2 = "#61677e";
				Fore3 = "#61677e";
				PrograssBarImg = "/Resources/Img_process_step01.png";


				ImageSaveList.Clear();

				Module_Main.Thr_Worker = Thr_Worker = new Thread(new ThreadStart(() =>
				{
					// One folder per run, named from the current local time down to the second.
					string OS_SavePath = FoldName + "\\" + DateTime.Now.ToString("yyyy년MM월dd일 HH시mm분ss초작업");
					CreatePath(OS_SavePath);

					// Remaining starts at the number of checked rows and drops by one per image,
					// whether it succeeds or fails.
					SaveCount2 = ImageFileList.Where(x => x.ImageFoldCheck == true).Count().ToString();

					PrograssBarImg = "/Resources/Img_process_step02.png";
					Fore1 = "White";
					Fore2 = "White";

					// The rows are copied on the window's thread, so adding or deleting rows during
					// the run leaves this loop alone.
					foreach (var x in Module_Main._MainWindow.Dispatcher.Invoke(() => ImageFileList.ToList()))
					{
						try
						{
							if (x.ImageFoldCheck == false)
							{
								continue;
							}

							// Each image gets its own subfolder named after its file name, such as
							// b.png.
							string tmp_OS_SavePath = OS_SavePath + "\\" + x.Name;
							CreatePath(tmp_OS_SavePath);

							// Parsed from the combobox item, for example "20" gives 20 copies.
							int SaveCount = int.Parse(PageComboboxList[PageComboboxIndex].item);
							while (SaveCount > 0)
							{
								// Reloads the original for every copy, so the filter and stamps
								// never build up across copies.
								System.Drawing.Image image = System.Drawing.Image.FromFile(x.Path);

								DirectoryInfo tmp_OS_SavePath2 = new DirectoryInfo(tmp_OS_SavePath);
								// Numbers copies by counting the files already in the folder. An
								// empty folder gives 1.jpg, then 2.jpg.
								string SavePath = tmp_OS_SavePath + "\\" + (tmp_OS_SavePath2.GetFiles().Length + 1).ToString() + ".jpg";

								// With Korean names on, a random word goes before the same number,
								// for example a word followed by 3.jpg.
								if (KorNameChecked)
									SavePath = tmp_OS_SavePath + "\\" + KorWords[new Random(Guid.NewGuid().GetHashCode()).Next(0, KorWords.Length)] + (tmp_OS_SavePath2.GetFiles().Length + 1).ToString() + ".jpg";

								// Same filter codes and random pick as CheckImageColor, applied to
								// a clone of the loaded image. A random 0 leaves the image
								// unfiltered.
								if (ImageColorChecked)
								{
									Bitmap CTmpImg = image.Clone() as Bitmap;
									System.Drawing.Color SC;

									ImageConvert IP = new ImageConvert();
									int Cic = ImageColorsComboboxIndex;
									if (Cic == 1)
									{
										while (true)
										{
											Cic = new Random(Guid.NewGuid().GetHashCode()).Next(0, 7);
											if (Cic == 1)
												continue;
											else break;
										}
									}
									if (Cic != 0)
									{
										for (int h = 0; h < CTmpImg.Width; h++)
										{
											for (int m = 0; m < CTmpImg.Height; m++)
											{
												SC = CTmpImg.GetPixel(h, m);
												if (Cic == 2) IP.GaryConvert(ref SC);
												else if (Cic == 3) IP.Invert(ref SC);
												else if (Cic == 4) IP.RColorConvert(ref SC);
												else if (Cic == 5) IP.GColorConvert(ref SC);
												else if (Cic == 6) IP.BColorConvert(ref SC);

												CTmpImg.SetPixel(h, m, SC);
											}
										}
										image.Dispose();
										image = CTmpImg;
									}
									else
										CTmpImg.Dispose();
								}

								// Order is filter first, then number stamp, then text stamp, each
								// drawing on the image returned by the step before.
								if (NumChecked)
									image = SUM_IMAGE(new Random(Guid.NewGuid().GetHashCode()).Next(99999, 1000000).ToString() + new Random(Guid.NewGuid().GetHashCode()).Next(99999, 999999).ToString(), image);

								if (TextChecked)
								{
									image = SUM_IMAGE(MText, image);
								}

								// ImageSaveList is bound to the UI, so the row is added on the
								// window's dispatcher thread instead of this worker.
								Module_Main._MainWindow.Dispatcher.Invoke(() =>
								{
									ImageFoldinfo os = new ImageFoldinfo();
									os.ImageFoldCheck = false;
									os.Num = (ImageSaveList.Count + 1).ToString();
									os.Name = SavePath;
									ImageSaveList.Add(os);
									ImageSaveSdItem = os;
								});

								// The row is added before the file is written, so a failing Save
								// leaves a listed path with no file.
								image.Save(SavePath, System.Drawing.Imaging.ImageFormat.Jpeg);
								image.Dispose();

								SaveCount--;
							}
							// The image counts as done only after all its copies are saved.
							SaveCount2 = (int.Parse(SaveCount2) - 1).ToString();
							SaveCount1 = (int.Parse(SaveCount1) + 1).ToString();
						}
						catch (Exception ex)
						{
							// Any exception counts the image as failed after showing its message.
							// The loop then moves on to the next row.
							System.Windows.Forms.MessageBox.Show(ex.Message);
							SaveCount2 = (int.Parse(SaveCount2) - 1).ToString();
							SaveCount3 = (int.Parse(SaveCount3) + 1).ToString();
						}
					}
					// Marks all three progress steps as reached once every row has been visited.
					PrograssBarImg = "/Resources/Img_process_step03.png";
					Fore1 = "White";
					Fore2 = "White";
					Fore3 = "White";

				}))
				{
					// A background thread does not keep the process running after the window
					// closes.
					IsBackground = true
				};
				Thr_Worker.Start();
			}
		}

		/// <summary>
		/// Creates the folder only when it is missing, so reusing a path is harmless.
		/// </summary>
		protected void CreatePath(string Path)
		{
			DirectoryInfo Dir = new DirectoryInfo(Path);
			if (!Dir.Exists)
				Dir.Create();
		}

		/// <summary>
		/// Opens the selected saved file with its default shell handler. Start errors are ignored.
		/// </summary>
		public void GoImagelink()
		{
			if (ImageSaveList.Count > 0)
			{
				if (ImageSaveIndex >= 0)
				{
					try
					{
						System.Diagnostics.Process.Start(ImageSaveList[ImageSaveIndex].Name);
					}
					catch { }
				}
			}
		}
	}
}
