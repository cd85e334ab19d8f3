/*
 * Builds an aperture picture as a square grayscale bitmap together with an int array of the same
 * size holding each pixel's green value, where 0 is opaque and 255 fully open. The picture either
 * starts from a loaded image or text grid or is drawn fresh as a white square of side 口径+2.
 * repaint() then blackens a central disc and spider vanes and applies one mask shape. Every
 * drawing step writes the same value into both 開口イメージ and 濃度マップ, and the masks read 濃度マップ so that
 * earlier black stays black. Spec2 keeps a separate phase-difference grid and renders it as a
 * banded colour image.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace difr01 {
/// <summary>
/// Parameterless notification stored by SetDelegate and fired only through CallDelegate; neither
/// repaint method invokes it.
/// </summary>
public delegate void repaintCallback();

public class Spec1 {
	// ★ 2004/05/20  repaintを切り出し

	public int id;
	public bool 開口部を描画する;

//	■■■■■■■■ オブジェクト ■■■■■■■■

	public int    口径;
	public int    副鏡口径;
	public int 焦点距離;
	public double デフォーカス量;

	public Bitmap 開口イメージ;	 // ディスプレイに表示されるビットマップ
	/// <summary>
	/// Kept so that repaint in bitmap mode restarts from the loaded picture rather than from one
	/// that masks have already drawn over.
	/// </summary>
	public Bitmap ベース開口イメージ; // 開口イメージと同じサイズのビットマップ

	public string    ファイル名;	  // ビットマップファイル名
	/// <summary>
	/// Indexed [x, y]; holds the green channel of 開口イメージ (0–255) and must stay in step with it.
	/// </summary>
	public int[,] 濃度マップ;
	public Spec2 位相差マップ;

	repaintCallback callback;

	public int 脚の太さ = 0;		// 脚の太さ
	public int 脚の本数 = 0;		//	脚の本数

	/// <summary>
	/// The setter only stores the flag; nothing is redrawn until repaint is called.
	/// </summary>
	public bool BitmapMode {
	 get { return myBitmapMode; }
	 set { if (myBitmapMode == value)
			return;
	 	   myBitmapMode = value;
	 }
	}
	bool myBitmapMode=false;

//	■■■■■■■■ アポ ■■■■■■■■
	
	public ApoScreenMode ApoMode;// アポの種類整理番号 0:なし 1:網アポ　2:コサイン　3:ベッセル

	public int 網アポ直径1; 	//	網アポの径1
	public int 網アポ直径2; 	//	網アポの径2
	public int 網アポ直径3; 	//	網アポの径3
	public int 透過率1;		// 	網アポの透過率1
	public int 透過率2;		// 	網アポの透過率2
	public int 透過率3;		// 	網アポの透過率3
	public int ベッセル引数; 	//	ベッセル

//	■■■■■■■■ 開口パターン ■■■■■■■■

	public bool 六角マスク=false;
	public bool アンチジフラクションマスク=false;
	public int アンチジフラクションマスク口径;

	public double 測定_幾何透過率;

//	■■■■■■■■ 初期化 ■■■■■■■■

	public Spec1() {
	
		// The defaults give a 102×102 canvas: a 100-pixel aperture plus a one-pixel border on each
		// side.
		口径 = 100;
		焦点距離 = 1000;  //とりあえず初期化、標準
		副鏡口径 = 0;	  //特に対物で使用
		デフォーカス量 = 0;

		開口イメージ = new Bitmap(口径+2, 口径+2);

		濃度マップ = new int[口径+2, 口径+2];
		// The phase map gets the same canvas size as the aperture.
		位相差マップ = new Spec2(口径+2, 口径+2, 口径, 焦点距離);
		
		脚の太さ= 0;
		脚の本数 = 0;
		
		myBitmapMode = false;
  		ApoMode = new ApoScreenMode();
		網アポ直径1 = 40;
		網アポ直径2 = 60;
		網アポ直径3 = 80;
		透過率1	 = 64;
		透過率2	 = 40;
		透過率3	 = 26;
		ベッセル引数 = 30;		//	ベッセル

		六角マスク = false;
		アンチジフラクションマスク = false;
		
		開口部を描画する = true;
	 }


	/// <summary>
	/// Only the field initializers apply, so bitmaps, maps and ApoMode stay null.
	/// </summary>
	public Spec1 (int value) {
 	}

	
	/// <summary>
	/// Shares 開口イメージ, 濃度マップ and ベース開口イメージ with the source by reference, but builds new ApoMode and
	/// 位相差マップ objects; ファイル名 and the callback are not copied.
	/// </summary>
	public Spec1 (Spec1 obj) {
		
		id = obj.id;
		口径 = obj.口径;
		副鏡口径 = obj.副鏡口径;
		焦点距離 = obj.焦点距離;
		デフォーカス量 = obj.デフォーカス量;
		開口イメージ = obj.開口イメージ;
		濃度マップ = obj.濃度マップ;
		脚の本数 = obj.脚の本数;
		脚の太さ = obj.脚の太さ;
		ApoMode   = new ApoScreenMode(obj.ApoMode);
		位相差マップ = new Spec2(obj.位相差マップ);
		網アポ直径1 = obj.網アポ直径1;
		網アポ直径2 = obj.網アポ直径2;
		網アポ直径3 = obj.網アポ直径3;
		透過率1	 = obj.透過率1;
		透過率2	 = obj.透過率2;
		透過率3	 = obj.透過率3;
		ベッセル引数 = obj.ベッセル引数;
		六角マスク = obj.六角マスク;
		アンチジフラクションマスク = obj.アンチジフラクションマスク;
		アンチジフラクションマスク口径 = obj.アンチジフラクションマスク口径;
		myBitmapMode = obj.myBitmapMode;
		ベース開口イメージ = obj.ベース開口イメージ;
		開口部を描画する = obj.開口部を描画する;
		
	
	 }


	 public void SetDelegate(repaintCallback callbackDelegate){
	 	callback = callbackDelegate;
	 }
	 
	 
	 public void CallDelegate(){
	 	if (callback != null){
			callback();
		}
	 }

	
	public void LoadImage() {

		Bitmap img = new Bitmap(ファイル名);
		SetImage(new Bitmap(img));
		img.Dispose();		// ファイルを開いたままにしない
	}



	public void LoadImage(string filename) {
		Bitmap img = new Bitmap(filename);
		ファイル名 = filename;
		SetImage(new Bitmap(img));
		img.Dispose();		// ファイルを開いたままにしない

	}

	

	/// <summary>
	/// Pairs of description|pattern in the format used by file dialog filters.
	/// </summary>
	public string LoadImageExtList() {		// 入力ファイルに使用するファイルの種類
		return ("Bitmap (*.BMP)|*.bmp|" +
				"JPEG (*.JPG)|*.jpg|" +
				"TIFF (*.TIF)|*.tif|" +
				"GIF (*.GIF)|*.gif|" + 
				"PNG (*.PNG)|*.png|" +
				"すべてのファイル (*.*)|*.*" 
				);
	}

	
	/// <summary>
	/// Does nothing unless the name ends in .CSV or .TXT, in any case. The first line sets the
	/// size: its count of tabs and commas becomes width, and the bitmap is (width+2) square. For
	/// example, "0,1,1" has two commas and gives a 4×4 bitmap. Characters other than digits are
	/// skipped, so a minus sign is lost, and values are capped at 255. Cells the file does not
	/// reach keep green 0.
	/// </summary>
	public void LoadScreenFile() {		// テキストデータの黒、灰、白で開口を作る 
	
		Bitmap img = new Bitmap(10, 10);
		string moji, str="";
		int maxD = 0, x, y, num, width = 0;
		bool first = true;

		if ((ファイル名.Substring(ファイル名.Length - 4, 4).ToUpper() == ".CSV")
			||
		    (ファイル名.Substring(ファイル名.Length - 4, 4).ToUpper() == ".TXT")) 
		  {
			// ************** ファイルの読み込み　-　開始

			using ( StreamReader sr = new StreamReader(ファイル名) ) {
		
				moji = "A";
	
				y = 0;
	
				while (moji != null) {			// テキストファイルの読み込み
					moji = sr.ReadLine();		// 一行ずつ読む
	   				if (moji == null) break;
	   				
	   				if (first) {		// ビットマップサイズの決定
	   				
	   					for (int i = 0; i < moji.Length; i++){
	   						if ((moji[i] == '\t' ) || (moji[i] == ',' ))  width++;
	   					}
						first = false;
	   				
						img = new Bitmap(width+2, width+2);
	   				}
	   				
	   				// *******	各行を読む -　開始
	   				
	 				x = 0;
					for (int i=0 ; i<=moji.Length; i++) {		// 行末も区切りとして最後の値を読む
						if ((i == moji.Length) || (moji[i] == '\t' ) || (moji[i] == ',' )) {
							// An empty field, such as two adjacent commas, counts as 0.
							num = (str == "") ? 0 : Convert.ToInt32(str);
							if (num < 0 ) num = 0;
							if (num > 255 ) num = 255;
							img.SetPixel( x, y, Color.FromArgb(num, num, num));
							if (maxD < num )  maxD = num;
												
							str ="";
							if (x > width+1) break;
							x ++;
						
						}
						else if (Char.IsDigit( moji[i] )) {
							str += moji[i];
						}
					}
					// *******	各行を読む -　終了
					if (y > width+1) break;
				    y ++;
				    str ="";
				   }
			   
			  sr.Close();		// *******	開いたテキストモード (もしくはストリーム) を閉じる
			}
		
		// ************** ファイルの読み込み　-　終了
		

		
	
		if (maxD == 1) {			// 二値化は「１の時に255」にする
			// With a largest value of exactly 1, every pixel whose green is 1 becomes white, so a
			// 0/1 grid gives a black-and-white mask.
			for (int j=0 ; j<img.Width; j++) {
			 	for (int k=0  ; k<img.Height; k++) {	
					if (img.GetPixel(j,k).G == 1 ) {
						img.SetPixel(j,k, Color.White);
					}

				}
			}
		}
		
		 // Reached only for .CSV/.TXT names, so other files leave the current image untouched.
		 SetImage(img);
		}
	}


	public void LoadScreenFile(string filename) {		// .CSV および .TXT から画像を落とし込む
		ファイル名 = filename;
		LoadScreenFile();
	}
	

	/// <summary>
	/// Uses bmp itself as the display image and keeps a copy as the base. 口径 is the shorter side
	/// minus 2, so a 102×102 image gives 口径 100. It clears 副鏡口径 and turns on bitmap mode so that
	/// later repaints start from this picture.
	/// </summary>
	public void SetImage(Bitmap bmp) {		// 画像　→　内部データへ
	
		開口イメージ = bmp;
		ベース開口イメージ = new Bitmap(bmp);
		
		int width  = 開口イメージ.Width;
		int height = 開口イメージ.Height; 
	
		if (width  < height) 口径 = width -2;   // 画像は縦と横が等しくないと死にます・・・
		else     			 口径 = height - 2;
		
		濃度マップ= new int[ width, height ];
		副鏡口径 = 0;				//とりあえず都度設定
	
		for(int iy = 0; iy < height; iy++) {
		 for(int ix = 0; ix < width; ix++) {		// 濃度マップをセットアップ
				濃度マップ[ix,iy] = Convert.ToInt32(開口イメージ.GetPixel(ix,iy).G);
		 }
		}

		myBitmapMode = true;
	}

 
	/// <summary>
	/// Chooses the format from the extension, ignoring case; any other extension writes nothing.
	/// </summary>
	public void SaveImage() {		// .bmp か .jpg か .gif か .tif か .png を開口イメージで指定した名前でセーブ

		if ( Path.GetExtension( ファイル名 ).ToUpper() == ".BMP" )
		{ 開口イメージ.Save( ファイル名, ImageFormat.Bmp );}
			
		else if ( Path.GetExtension( ファイル名 ).ToUpper() == ".JPG" )
		{ 開口イメージ.Save( ファイル名, ImageFormat.Jpeg ); }
		
		else if ( Path.GetExtension( ファイル名 ).ToUpper() == ".GIF" )
		{ 開口イメージ.Save( ファイル名, ImageFormat.Gif ) ; }
			
		else if ( Path.GetExtension( ファイル名 ).ToUpper() == ".TIF" )
		{ 開口イメージ.Save( ファイル名, ImageFormat.Tiff ); }	
			
		else if ( Path.GetExtension( ファイル名 ).ToUpper() == ".PNG" )
		{ 開口イメージ.Save( ファイル名, ImageFormat.Png ); }	
		

	}


	public void SaveImage(string filename) {

		ファイル名 = filename;
		SaveImage();

	}


	public string SaveImageExtList() {		// 保存されうる画像ファイルの種類
		return ("Bitmap (*.BMP)|*.bmp|" +
				"JPEG (*.JPG)|*.jpg|" +
				"TIFF (*.TIF)|*.tif|" +		
				"GIF (*.GIF)|*.gif|" +
				"PNG (*.PNG)|*.png"
				);
	}


	/// <summary>
	/// Crops to a square of the shorter side and writes one line per row of green values. Values
	/// are comma-separated for .CSV and tab-separated otherwise, with no separator after the last
	/// value.
	/// </summary>
	public void SaveScreenFile(string filename) {		// 開口イメージ（Bitmap）の濃度をテキストデータへ

			int width,height;
			string str;
			bool csvMode;

	
			width = 開口イメージ.Width; 
			height = 開口イメージ.Height; 

			if(height > width) height = width;
			if(width > height) width = height;

			csvMode = (Path.GetExtension(filename).ToUpper() == ".CSV");
	
			// ************** ファイルの書き込み　-　開始
			using ( StreamWriter sw = new StreamWriter(filename) ) {
     
    		 for (int iy=0 ; iy<height; iy++) {
    			for (int ix=0  ; ix<width; ix++) {
    		
     				str = 開口イメージ.GetPixel(ix,iy).G.ToString();
     				sw.Write(str);
     								
     				if (ix != (width-1)) {
     					if (csvMode) sw.Write(",");
     					else sw.Write("\t");
     				}
     			}
     			sw.Write(System.Environment.NewLine);		// 改行文字
     			}
     			sw.Close();
   				}
			   // ************** ファイルの書き込み　-　終了
	} 
			

	
	/// <summary>
	/// Rebuilds both the image and the density map from the current fields; it does not fire the
	/// callback.
	/// </summary>
	public void repaint() { 	// ********** 画像の描画
		開口イメージ描画();
	}
	

	//***************  本体画像データ作成のためのサブルーチン

	private double J1(double x){
		// The first six terms of the power series of the Bessel function J1. With the default
		// ベッセル引数 of 30, halfJ1 calls it for x from 0 to 3; J1(3) ≈ 0.339.
		return x/2 - x*x*x/16 + x*x*x*x*x/384 - x*x*x*x*x*x*x/18432 + x*x*x*x*x*x*x*x*x/1474560 - x*x*x*x*x*x*x*x*x*x*x/176947200;
	}

	// ***************
	
	private void 開口部描画() {
		
		//	通常の円形の開口
		
		double r1;
		  
		 // Pixel centres are offset by 0.5, so the circle is centred on the canvas. With 口径 100
		 // the centre is (50.5, 50.5), and pixels at a squared distance of 2500 or more turn
		 // black. This only blackens and never restores white.
		 r1 = Convert.ToDouble(口径) /2 ;
 
	
 	for(int iy = 0; iy < 口径+2; iy++) {
		 for(int ix = 0; ix < 口径+2; ix++) {

				if((ix-r1-0.5)*(ix-r1-0.5) +
		 	 	 (iy-r1-0.5)*(iy-r1-0.5) >= 
		 			 r1 * r1 )  {
		 			開口イメージ.SetPixel(ix, iy, Color.Black);
		 			濃度マップ[ix,iy] = 0;
					 			}
				}
		}
	 }

	/// <summary>
	/// The hexagon has vertices straight above and below the centre and vertical sides at tx =
	/// ±r1·√3/2. It is centred at r1+0.5, where r1 = (口径−2)/2, and only the pixels outside it are
	/// blackened.
	/// </summary>
	public void HexMask() {
		
		// 六角形の開口（六角形の外側を塗りつぶす）

		double r1;
		double ルート3;
		  
		r1 = Convert.ToDouble(口径 -2) /2 ;	// 図形の半径
		ルート3 = Math.Sqrt(3);
	
 	for(int iy = 0; iy < 口径+2; iy++) {
		 for(int ix = 0; ix < 口径+2; ix++) {
			double ty = iy-r1-0.5;
			double tx = ix-r1-0.5;

			if( ty >  tx/ルート3 + r1 ||
			    ty > -tx/ルート3 + r1 ||
			    ty < -tx/ルート3 - r1 ||
			    ty <  tx/ルート3 - r1 ||
			    tx < -r1*ルート3/2 ||
			    tx >  r1*ルート3/2 ) {
					開口イメージ.SetPixel(ix, iy, Color.Black);
					濃度マップ[ix,iy] = 0;
			}
		 }
		}
	 }

	

	/// <summary>
	/// Leaves six round holes of radius r2 open and blackens everything else. The hole centres lie
	/// at distance u = 2r1/3 from the middle, 60° apart: (0, ±u) and (±u√3/2, ±u/2). 反転 swaps x and
	/// y, turning the pattern by 90°; repaint uses that with three vanes.
	/// </summary>
	public void AntiDifractionMask(double r2, bool 反転) {
		 
		// 回折ロスを押さえる穴
		
		double r1;
		  
		 r1 = Convert.ToDouble(口径 -2) /2 ;	// 図形の半径
	
 	for(int iy = 0; iy < 口径+2; iy++) {
		 for(int ix = 0; ix < 口径+2; ix++) {
		 		double tx;
		 		double ty;				 	
		 		if (反転) {
					 ty = ix-r1-0.5;
					 tx = iy-r1-0.5;
		 		} else {
					 tx = ix-r1-0.5;
					 ty = iy-r1-0.5;
		 		}
		 		
		 		
		 		double u = r1 * 2 /3;
		 		
		 		if( tx*tx + (ty+u)*(ty+u) >= r2*r2 &&// 左の穴
			 	    tx*tx + (ty-u)*(ty-u) >= r2*r2 &&				// 右の穴
			 	    (tx + u*Math.Sqrt(3)/2)*(tx + u*Math.Sqrt(3)/2) + (ty + u/2)*(ty + u/2) >= r2*r2 &&	// 左上の穴
			 		(tx + u*Math.Sqrt(3)/2)*(tx + u*Math.Sqrt(3)/2) + (ty - u/2)*(ty - u/2) >= r2*r2 &&	// 左下の穴
			 	    (tx - u*Math.Sqrt(3)/2)*(tx - u*Math.Sqrt(3)/2) + (ty + u/2)*(ty + u/2) >= r2*r2 && // 右上の穴
			 		(tx - u*Math.Sqrt(3)/2)*(tx - u*Math.Sqrt(3)/2) + (ty - u/2)*(ty - u/2) >= r2*r2		// 右下の穴
				) { 
					開口イメージ.SetPixel(ix, iy, Color.Black);
					濃度マップ[ix,iy] = 0;
				}
 			}
		}
	 }

		
	/// <summary>
	/// Blackens a disc of diameter 副鏡口径 with the same centre as the circular aperture; 0 means no
	/// obstruction.
	/// </summary>
	private void 副鏡遮蔽描画() {
		
		double r1,r2;
		  
		 r1 = Convert.ToDouble(口径) /2 ;
		 r2 = Convert.ToDouble(副鏡口径) /2 ;
	 
 if (副鏡口径 == 0) return;

 	for(int iy = 0; iy < 口径+2; iy++) {
		 for(int ix = 0; ix < 口径+2; ix++) {

				if((ix-r1-0.5)*(ix-r1-0.5) +
		 	 	 (iy-r1-0.5)*(iy-r1-0.5) < 
		 			 r2 * r2 )  {
		 			開口イメージ.SetPixel(ix, iy, Color.Black);
		 			濃度マップ[ix,iy] = 0;
					 			}
				}
		}
	 }
	 

	/// <summary>
	/// Blackens a full-width band of 脚の太さ rows around Height/2. For example, Height 102 and
	/// thickness 5 give rows 49–53.
	/// </summary>
	private void 水平の脚の描画() {
		
		int 画面の中点Y;

		  
		 画面の中点Y = 開口イメージ.Height / 2;

	 if (脚の太さ == 0) return;

	 for (int iy = 画面の中点Y - (脚の太さ / 2); 
	 		iy < 画面の中点Y - (脚の太さ / 2) + 脚の太さ; iy ++){

			for (int ix = 0; 
					ix < 開口イメージ.Width ; 
					ix ++) {
	
	 				開口イメージ.SetPixel(ix, iy, Color.Black);
		 			濃度マップ[ix,iy] = 0;
		 			}
		}
	}

	 
	/// <summary>
	/// The same band as the horizontal vane, but vertical, spanning the full height around Width/2.
	/// </summary>
	private void 垂直の脚の描画() {
		
		int 画面の中点X;

		  
		 画面の中点X = 開口イメージ.Width / 2;

	 if (脚の太さ == 0) return;

	 for (int iy = 0; 
	 			iy < 開口イメージ.Height; 
	 			iy ++){

			for (int ix = 画面の中点X - (脚の太さ / 2); 
					ix < 画面の中点X - (脚の太さ / 2) + 脚の太さ ; 
					ix ++) {
	
	 				開口イメージ.SetPixel(ix, iy, Color.Black);
		 			濃度マップ[ix,iy] = 0;
		 			}
		}
	}
	
	
	/// <summary>
	/// Only the left half of the horizontal band, x &lt; Width/2; on its own this gives a single
	/// vane.
	/// </summary>
	private void 半水平の脚の描画() {
		
		int 画面の中点Y;

		  
		 画面の中点Y = 開口イメージ.Height / 2;

	 if (脚の太さ == 0) return;

	 for (int iy = 画面の中点Y - (脚の太さ / 2); 
	 		iy < 画面の中点Y - (脚の太さ / 2) + 脚の太さ; 
	 		iy ++){

			for (int ix = 0; 
				ix < 開口イメージ.Width / 2 ; 
					ix ++) {
	
	 				開口イメージ.SetPixel(ix, iy, Color.Black);
		 			濃度マップ[ix,iy] = 0;
		 			}
		}
	}

	 
	/// <summary>
	/// Only the top half of the vertical band, y &lt; Height/2.
	/// </summary>
	private void 半垂直の脚の描画() {
		
		int 画面の中点X;

		  
		 画面の中点X = 開口イメージ.Width / 2;

	 if (脚の太さ == 0) return;

	 for (int iy = 0; 
	 			iy < 開口イメージ.Height/2; 
	 			iy ++){

			for (int ix = 画面の中点X - (脚の太さ / 2); 
				ix < 画面の中点X - (脚の太さ / 2) + 脚の太さ ; 
					ix ++) {
	
	 				開口イメージ.SetPixel(ix, iy, Color.Black);
		 			濃度マップ[ix,iy] = 0;
		 			}
		}
	}


	/// <summary>
	/// Draws two lines from the centre going down-left and down-right at a slope of 1/√3, 30° below
	/// horizontal. With the upper half-vertical vane they make three arms 120° apart. Each row is
	/// widened by ig from −脚の太さ to 脚の太さ−1, so a thickness of 0 draws nothing. For example, ix = 30
	/// gives t1 = 17, marking (中点±30+ig, 中点+17).
	/// </summary>
	private void 三本脚の下の部分() {
	
		int 画面の大きさ;
		int 画面の中点;


		 画面の大きさ = 開口イメージ.Width;
		 
		 画面の中点 = 画面の大きさ / 2;



	 	for (int ix = 0; ix < 画面の大きさ / 2; ix ++) {
			
			for ( int ig = (脚の太さ * -1); ig < 脚の太さ; ig ++) {
					
					int t1 = (int)(ix/Math.Sqrt(3));
		
				if( ((画面の中点 + ix + ig < 開口イメージ.Width) && (画面の中点 - ix + ig >= 0))  
			 		){
				   開口イメージ.SetPixel(画面の中点 + ix + ig, 画面の中点 + t1, Color.Black);	
				   開口イメージ.SetPixel(画面の中点 - ix + ig, 画面の中点 + t1, Color.Black);

		 		   濃度マップ[画面の中点 + ix + ig, 画面の中点 + t1] = 0;
		 		   濃度マップ[画面の中点 - ix + ig, 画面の中点 + t1] = 0;
					
				}
			}
		}
	}
	
	
	
	
	//  ********* 画像サイズの決め方には一貫性がない
	public void CosMask() {
		
		  
	 	// Inside the disc of radius 口径/2 the value is 254·cos(r/口径·π), falling from 254 at the
	 	// centre to 0 at the rim. For example, 口径 100 and r = 25 give cos(π/4) ≈ 0.707 and a value
	 	// of 180. Everything outside the disc turns black, so this draws its own edge.
	 	double Koukei = 口径 ;
	 	double uka;
 		double rs=Convert.ToDouble(口径) /2 ;
	 
 		for(int iy = 0; iy < 口径+2; iy++) {
		 	for(int ix = 0; ix < 口径+2; ix++) {
		 		double X = ix - rs - 0.5;
		 		double Y = iy - rs - 0.5;
				
				if(X*X + Y*Y  < rs*rs && 濃度マップ[ix,iy] != 0)  {		// 先に描いた副鏡と脚の黒は残す
				
			 		uka = Math.Cos( Math.Sqrt(X * X + Y * Y) / Koukei * Math.PI);
			 			開口イメージ.SetPixel(ix, iy, Color.FromArgb( Convert.ToInt32(254 * uka),
			 																Convert.ToInt32(254 * uka),
			 																Convert.ToInt32(254 * uka)));
			 		
			 			濃度マップ[ix,iy] =  Convert.ToInt32(254 * uka);
			 		} else {
		 			開口イメージ.SetPixel(ix, iy, Color.Black);
		 		   濃度マップ[ix,iy] = 0;
		 		}


					}
		}
	 }

	// ********** 画像サイズの決め方には一貫性がない

	public void halfJ1(int 引数) {
		
		// Coordinates run from −size/2 and are centred on the canvas, using the width for both
		// axes.
		int 画面の大きさ;
		  
		 画面の大きさ = 開口イメージ.Width;
	 	 double Koukei = 口径/2.0 ;
	 	 int texture;
	
		double x;
		
 		for(int iy = -画面の大きさ/2; iy < 画面の大きさ - 画面の大きさ/2; iy++) {
		 	 for(int ix = -画面の大きさ/2; ix < 画面の大きさ - 画面の大きさ/2; ix++) {
		 	 
		 ////   画面の中央扱いなので　+0.5
		 		double IX2 = (ix + 0.5) *  (ix + 0.5);	
		 		double IY2 = (iy + 0.5) *  (iy + 0.5);
				
				if(( IX2 + IY2 ) < Koukei*Koukei && 濃度マップ[ix + 画面の大きさ/2,iy + 画面の大きさ/2] != 0)  {	// 先に描いた副鏡と脚の黒は残す
			 		if( IX2 + IY2 == 0 ) {
			 		x = 0;
			 		texture = 255; 
			 		} else {
			 		x = 引数 / 10.0 * Math.Sin( Math.Sqrt( IX2 + IY2 ) / Koukei * Math.PI / 2);
			 		// J1(x)/x tends to 1/2 as x shrinks, so 1020·(1/2)² gives 255 near the centre.
			 		// At the rim x reaches 引数/10: with 引数 30, x = 3 gives J1(3)/3 ≈ 0.113, and
			 		// 1020·0.0128 ≈ 13.
			 		texture = (int)(1020 * (J1(x)/x) * (J1(x)/x));
			 		} // X=Y=0　にさせないとなぜかゼロ付近がマイナスの関数が得られる
			 			開口イメージ.SetPixel(ix + 画面の大きさ/2, iy + 画面の大きさ/2, 
			 				Color.FromArgb(texture,texture,texture));
			 			濃度マップ[ix + 画面の大きさ/2,iy + 画面の大きさ/2] = texture;
			 		} else {
			 			texture = 0;
		 				開口イメージ.SetPixel(ix + 画面の大きさ/2, iy + 画面の大きさ/2, 
		 					Color.FromArgb(texture,texture,texture));
		 		   濃度マップ[ix + 画面の大きさ/2,iy + 画面の大きさ/2] = texture;
		 		}


					}
		}
	 }
	 

	/// <summary>
	/// r1–r3 are percentages of the radius and t1–t3 are percentages of 255, tested from the
	/// outermost ring inward. With 口径 100 and the defaults: up to radius 20 is 255; 20–30 is 163
	/// (64·255/100); 30–40 is 102; 40–50 is 66. Beyond 50 is black.
	/// </summary>
	public void halfApodizing(int r1, int t1, int r2, int t2, int r3, int t3) {
		

		int 画面の大きさ, texture;
		 
		 画面の大きさ = 開口イメージ.Width;

		 double Koukei = 口径/2.0 ;

		 
 		for(int iy = -画面の大きさ/2; iy < 画面の大きさ - 画面の大きさ/2; iy++) {
		 	 for(int ix = -画面の大きさ/2; ix < 画面の大きさ - 画面の大きさ/2; ix++) {
		 		double IX2 = (ix + 0.5) *  (ix + 0.5);	
		 		double IY2 = (iy + 0.5) *  (iy + 0.5);
				
				if(( IX2 + IY2 ) < Koukei*Koukei && 濃度マップ[ix + 画面の大きさ/2,iy + 画面の大きさ/2] != 0)  {	// 先に描いた副鏡と脚の黒は残す
			 		if( Math.Sqrt( IX2 + IY2 ) >  r3 * Koukei / 100 ) {
			 		texture = t3 * 255 / 100; 
			 		} else if ( Math.Sqrt( IX2 + IY2 ) >  r2 * Koukei / 100) {
			 		texture = t2 * 255 / 100;
			 		} else if ( Math.Sqrt( IX2 + IY2 ) >  r1 * Koukei / 100) {
			 		texture = t1 * 255 / 100;			 		
			 		} else {
			 		texture = 255;
			 		} // Superアポ画面
			 			開口イメージ.SetPixel(ix + 画面の大きさ/2, iy + 画面の大きさ/2, 
			 			Color.FromArgb(texture,texture,texture));
			 			濃度マップ[ix + 画面の大きさ/2,iy + 画面の大きさ/2] = texture;
			 		} else {
		 				開口イメージ.SetPixel(ix + 画面の大きさ/2, iy + 画面の大きさ/2, Color.Black);
		 		   濃度マップ[ix + 画面の大きさ/2,iy + 画面の大きさ/2] = 0;
		 		}


					}
		}
	 }

	 

	/// <summary>
	/// Sums 濃度マップ over the (口径+2) square and divides by the area of a disc of diameter 口径 and by
	/// 256. A fully open disc of value 255 therefore gives about 255/256 ≈ 0.996.
	/// </summary>
	public double 幾何透過率測定() {
		
 		double r1 = 口径 / 2.0;
 		double 開口面積 = 0;
		  
 	 	for(int iy = 0; iy < 口径+2; iy++) {
		 	for(int ix = 0; ix < 口径+2; ix++) {
		 		開口面積 = 開口面積 + 濃度マップ[ix,iy];
					}
		}
			
			
	return (開口面積 / (Math.PI * r1 * r1)) / 256;	// 255 / 255 = 1:正常な開口	
	 }

	
	// ********** 画像サイズの決め方には一貫性がない
	
	private void 開口イメージ描画() {
		// Bitmap mode copies the base image and reloads the density map over the 口径+2 square;
		// otherwise a fresh white square of that size is made.
		if(myBitmapMode) {		// 2006/06/13 描き方を変更		⇒	処理速度に難あり。
		
			開口イメージ = new Bitmap(ベース開口イメージ);
			濃度マップ = new int[開口イメージ.Width,開口イメージ.Height];
			for(int iy = 0; iy < 口径+2; iy++) {
			 for(int ix = 0; ix < 口径+2; ix++) {
			 	濃度マップ[ix,iy] = 開口イメージ.GetPixel(ix,iy).G;
			 }
			}
			
		}else{		// サイズは「口径+2」
		
			開口イメージ = new Bitmap(口径+2, 口径+2);
			濃度マップ = new int[口径+2, 口径+2];

		 	for(int iy = 0; iy < 口径+2; iy++) {
		 	 for(int ix = 0; ix < 口径+2; ix++) {
				開口イメージ.SetPixel(ix, iy, Color.White);	// 最初に真っ白にしておく
				濃度マップ[ix,iy] = 255;
		 	 }
			}
		}
		
		
		// The obstruction and vanes must come first: the cosine, ring and Bessel masks skip pixels
		// already at 0, so the order keeps them black.
		副鏡遮蔽描画();
		
		switch (脚の本数) {
		case 1:
			半水平の脚の描画();
			break;
		case 2:
			半水平の脚の描画();
			半垂直の脚の描画();
			break;
		case 3:
			三本脚の下の部分();
			半垂直の脚の描画();
			break;
		case 4:
			水平の脚の描画();
			垂直の脚の描画();
			break;
		default:
		 	break;
		}

		// An apodization mode replaces the outline entirely, so 開口部を描画する, 六角マスク and the
		// anti-diffraction mask apply only when no mode matches.
		if (ApoMode.Mode == ApoScreenMode.コサインマスク) {
			
			CosMask();
			
		} else if (ApoMode.Mode == ApoScreenMode.三段半透明マスク) {
			
			halfApodizing(網アポ直径1, 透過率1, 網アポ直径2, 透過率2, 網アポ直径3, 透過率3);

		} else if (ApoMode.Mode == ApoScreenMode.ベッセルマスク) {
			
			halfJ1(ベッセル引数);
	
		} else 	if(開口部を描画する) {

			if(六角マスク) {
					HexMask();
		  		} else {
		  	
					開口部描画();
		 		if(アンチジフラクションマスク) {

		 			if(脚の本数 == 3) {
		 			AntiDifractionMask(アンチジフラクションマスク口径 /2, true);
		 			} else {
		 			AntiDifractionMask(アンチジフラクションマスク口径 /2, false);
		 			}
		 		}
		  	
		  	}
		 }
	} 
 }

 
 // *******************************
 //  位相差マップ　　とベツにした方がすっきりする
 // *******************************
 
 	public class Spec2 {
	
		// ★ 2004/05/20  repaintを切り出し
//		■■■■■■■■ オブジェクト ■■■■■■■■

		public int 口径,焦点距離;
		/// <summary>
		/// Grid size; repaint centres on (Height−1)/2 for both axes.
		/// </summary>
		public int Width;
		public int Height;
 
		public double[,] 位相差マップ;
		public Bitmap 位相差イメージ;	 // ディスプレイに表示されるビットマップ
 
		repaintCallback callback;

		/// <summary>
		/// Horizontal index shift added inside 位相差.
		/// </summary>
		public int offset;
		
//		■■■■■■■■ アブレーション ■■■■■■■■
		
		public double パラボラ係数 = -1;		  //-1は鏡:副鏡の凹面が対物側で、むき出し状態
		/// <summary>
		/// Divisor used by 位相差 to scale its coordinates onto the grid.
		/// </summary>
		public int  仮想口径;
		
//		■■■■■■■■ 初期化 ■■■■■■■■
		
		public Spec2() {
			
		 // The default constructor leaves 口径 and 焦点距離 at 0.
		 Width = 100;
		 Height = 100;
		 offset = 0;
		 
		 位相差マップ = new double[Width, Height];
		 パラボラ係数 = -1;

		 repaint();
		}
		 
		
		/// <summary>
		/// The loop writes zeros into a new array, and repaint then overwrites every cell.
		/// </summary>
		public Spec2(int x, int y, int 口径, int 焦点距離){
		
			Width = x;
			Height = y;

			位相差マップ = new double[x, y];
		
   	 	 	パラボラ係数 = -1;

			this.口径 = 口径;
			this.焦点距離 = 焦点距離;
								 
			for(int iy = 0; iy < y; iy++) {
		 		for(int ix = 0; ix < x; ix++) {
		 			位相差マップ[ix,iy] = 0;
		 		}
			}

			repaint();
	
		}


		/// <summary>
		/// Copies the grid cell by cell into a new array; 位相差イメージ is not copied and stays null
		/// until repaint.
		/// </summary>
		public Spec2(Spec2 obj) {

			Width = obj.Width;
			Height = obj.Height;
	
			offset = obj.offset;
	
	 	 	パラボラ係数 = obj.パラボラ係数;


			口径 = obj.口径;
			焦点距離 = obj.焦点距離;



			位相差マップ = new double[Width, Height];

			for(int ix = 0; ix < Height; ix++) {
		 		for(int iy = 0; iy < Width; iy++) {
					位相差マップ[iy,ix] = obj.位相差マップ[iy,ix];
					}
			}
		}




		public void SetDelegate(repaintCallback callbackDelegate){
	 		callback = callbackDelegate;
	 	}
	 
	 
	 	public void CallDelegate(){
	 	if (callback != null){
			callback();
			}
	 	}

		
		
		
		/// <summary>
		/// Scales x and y by 口径/仮想口径 in integer arithmetic. For example, 口径 100, 仮想口径 200 and x 50
		/// give index 25. Points past the grid return 0.
		/// </summary>
		public double 位相差(int x, int y){
			if ( x*口径 / 仮想口径 >= Width || y*口径 / 仮想口径 >= Height) return 0;
			return (位相差マップ[ x*口径 / 仮想口径 + offset, y*口径 / 仮想口径 ]);
		}

		
		/// <summary>
		/// Clamps data into [min, max].
		/// </summary>
		private int iRange(int data, int min, int max){
	    	int ans;
	    	ans = data;
	    	if (ans< min){ans = min;}
	    	if (ans > max){ans = max;}
    	return ans;
		}


		
		/// <summary>
		/// Makes a (口径+1) square grid and redraws it.
		/// </summary>
		public void resize(int 口径) {

			Width = 口径+1;	 
			Height = 口径+1;
			this.口径 = 口径;

			位相差マップ = new double[Width,Height];
		
			for(int iy = 0; iy < Width; iy++) {
		 		for(int ix = 0; ix < Height; ix++) {
		 			位相差マップ[ix,iy] = 0;
		 		}
			}
		
			repaint();
		}

		
	/// <summary>
	/// For each cell the value is ρ⁴/(8R³)·(1+パラボラ係数)·2, where ρ is the distance from the centre
	/// and R = 2·焦点距離. With パラボラ係数 at −1 the factor is zero and every cell is 0. lambda is in the
	/// same length unit as 焦点距離.
	/// </summary>
	public void repaint(){
		int  col;
	
		double r1 = 焦点距離 * 2;
		double lambda = 589.6E-6;

		double 位相差;
		
		
//*******************************************************************	


		for(int iy = 0; iy < Height; iy++) {
		 for(int ix = 0; ix < Width; ix++) {

			位相差 = Math.Sqrt(((Height-1)/2.0 - ix) * ((Height-1)/2.0 - ix) + ((Height-1)/2.0 - iy) * ((Height-1)/2.0 - iy)) ;	
			位相差マップ[ix, iy] = 位相差 * 位相差 * 位相差 * 位相差 /
				(8 * r1 * r1*r1) * (1 + パラボラ係数) * 2;
		 }

		}
		
 	位相差イメージ = new Bitmap (Width, Height );
		for(int iy = 0; iy < Height; iy++) {
		 for(int ix = 0; ix < Width; ix++) {
	  		// Gives one light-dark cycle per lambda of phase. Zero phase gives cos(π) = −1, so col
	  		// is −1, becomes 1 after the sign flip and shows dark; col ranges −1 to 255 before
	  		// clamping.
	  		col = (int)(127 + 128*Math.Cos(Math.PI + 2 * Math.PI * 位相差マップ[ix, iy] / lambda));
 			if(col < 0) col = -col;
 			col = iRange( col, 0, 255);
		
		
		
  			// Red is col, green is col/1.4 and blue is 0, giving a warm tint.
  			位相差イメージ.SetPixel(ix, iy, 
  				Color.FromArgb( col, (int)(col / 1.4), 0));
		 }
		}
	}

}
}
