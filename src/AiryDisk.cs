/*
 * Turns per-pixel electric and magnetic field values for three colour channels into intensity
 * maps, and renders them as an image-plane bitmap and a cross-section graph. resize allocates all
 * nine arrays and both bitmaps at one size, so every loop indexes them [x, y] up to Width and
 * Height. The field arrays must be filled before 光強度マップ作成 runs; repaint rebuilds the maps several
 * times with different reference intensities and reads the middle row between builds to set the
 * 測定値 fields. In double-star mode the same pattern is added a second time, shifted and scaled for
 * the companion.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace difr01
{
    public partial class ImageField
	{
		// フレームバッファの状況
		public int Width, Height;			    // 画像の大きさ

        public double 対象口径の半径;						        // 対象望遠鏡の口径（メートル）ｓ
        public double 対象望遠鏡の焦点距離;					        // 対象望遠鏡の焦点距離（メートル）
        public double 感度;								// 描画感度（１が推奨値）
        public int 描画モード;					// 描画モード1:積算1、2:積算2

        public int 正規化モード;				// 正規化モード0:オフ、1:オン

        public const int cMonoMode = 1;
        public const int cColorMode = 2;

		public double 画素ピッチ;							// （メートル）
		/// <summary>
		/// Set by repaint to the peak G intensity built at reference 1.0, before any scaling.
		/// </summary>
		public double 測定値_中央値;
		public double 測定値_第一極大;
		public double 測定値_第二極大;
		public double 測定値_第三極大;
		public double 測定値_第一極小;
		public double 測定値_第一極小2;
		public double 測定値_エアリーディスク直径;
		public int 測定値_第一極大位置x;
		public int 測定値_第一極小位置x;
		public int 測定値_第一極小位置x2;
  		public int 測定値_第二極大位置x;
		public double 測定値_干渉リング強度;

        /// <summary>
        /// Field arrays are indexed [x, y] and are reallocated, discarding their contents, on every
        /// resize.
        /// </summary>
        public double[,] real_image_B電界;
        public double[,] real_image_G電界;
        public double[,] real_image_R電界;

        public double[,] real_image_B磁界;
        public double[,] real_image_G磁界;
        public double[,] real_image_R磁界;

        /// <summary>
        /// Hold intensities divided by the reference passed to the last 光強度マップ作成 call, so their
        /// scale depends on which caller ran last.
        /// </summary>
        public double[,] 光強度マップG;
        public double[,] 光強度マップB;
        public double[,] 光強度マップR;

        public bool 二重星描画;
        public double 離角;           // 分
        public double 位置角;         // 度
		public double 主星等級;
		public double 等級差;
		public string 主星スペクトル型;
		public string 伴星スペクトル型;



        /// <summary>
        /// Both bitmaps are replaced on each resize and repaint; 断面グラフ is always 256 rows tall.
        /// </summary>
        public Bitmap 像面イメージ;
		public Bitmap 断面グラフ;

		// ファイル関係
        public string ファイル名;

		// 表示カラー関係
		public int ColorMode;		// cMonoMode=白黒表示モード、cColorMode=カラー表示モード
		public int writeColorMode; // 書き出しファイルカラーモード

        repaintCallback callback;
        bool myHoldData;

        /// <summary>
        /// Gives a 130 by 100 field through resize(100).
        /// </summary>
        public ImageField()
		{
			resize(100);
            CommonInitialize();
        }

		/// <summary>
		/// size becomes the height and the width is 1.3 times it, truncated: 100 gives 130 by 100.
		/// </summary>
		public ImageField(int size)
		{
			resize((int)(size * 1.3), size);
            CommonInitialize();
		}

		/// <summary>
		/// Copies the dimensions and drawing settings only; the field arrays, maps, bitmaps, file
		/// name and callback start fresh, and the new arrays are zero.
		/// </summary>
		public ImageField(ImageField obj)
		{
			Height = obj.Height;
			Width = obj.Width;
			resize(obj.Width, obj.Height);

			ColorMode = obj.ColorMode;
			writeColorMode = obj.writeColorMode;

            対象口径の半径 = obj.対象口径の半径;
            対象望遠鏡の焦点距離 = obj.対象望遠鏡の焦点距離;
			感度 = obj.感度;

			描画モード = obj.描画モード;
            正規化モード = obj.正規化モード;
			主星等級 = obj.主星等級;
			等級差 = obj.等級差;
            二重星描画 = obj.二重星描画;

            離角 = obj.離角;
            位置角 = obj.位置角;
			画素ピッチ = obj.画素ピッチ;
			主星スペクトル型 = obj.主星スペクトル型;
			伴星スペクトル型 = obj.伴星スペクトル型;

            myHoldData = false;

		}

        private void CommonInitialize()
        {
            ColorMode = cMonoMode;
            writeColorMode = cMonoMode;

            myHoldData = false;
			感度 = 1.0;
			描画モード = 1;
            正規化モード = 1;
            主星等級 = 0.0;
			等級差 = 0.0;
            画素ピッチ = 1.0;
			主星スペクトル型 = "G5( 5600K)";
			伴星スペクトル型 = "G5( 5600K)";
        }

		/// <summary>
		/// Picks the format from the extension, ignoring case; any other extension writes nothing
		/// and returns quietly.
		/// </summary>
		public void SaveImage()
		{
			if (Path.GetExtension(ファイル名).ToUpper() == ".BMP") {
				像面イメージ.Save(ファイル名, ImageFormat.Bmp);
				return;
			}
			if (Path.GetExtension(ファイル名).ToUpper() == ".JPG") {
				像面イメージ.Save(ファイル名, ImageFormat.Jpeg);
				return;
			}
			if (Path.GetExtension(ファイル名).ToUpper() == ".GIF") {
				像面イメージ.Save(ファイル名, ImageFormat.Gif);
				return;
			}
			if (Path.GetExtension(ファイル名).ToUpper() == ".TIF") {
				像面イメージ.Save(ファイル名, ImageFormat.Tiff);
				return;
			}
			if (Path.GetExtension(ファイル名).ToUpper() == ".PNG") {
				像面イメージ.Save(ファイル名, ImageFormat.Png);
				return;
			}
		}

		public void SaveImage(string filename)
		{
			ファイル名 = filename;
			SaveImage();
		}

		/// <summary>
		/// Filter in description|pattern pairs; each pattern listed is an extension SaveImage
		/// handles.
		/// </summary>
		public string SaveImageExtList()
		{
			return "Bitmap (*.BMP)|*.bmp|JPEG (*.JPG)|*.jpg|TIFF (*.TIF)|*.tif|GIF (*.GIF)|*.gif|PNG (*.PNG)|*.png";
		}


		public void SaveCsvFile(string filename)
		{
			int x, y;
			int idx, idy;
			bool flag = false;
			double color = 1.0;

			x = 像面イメージ.Width;
			y = 像面イメージ.Height;

			// With 正規化モード 1 the G map is written as the last build left it; otherwise it is
			// rebuilt at reference 1.0 and again divided by its own peak, so the largest value
			// written becomes 1.0.
			if (正規化モード == 1) {
				color = 対象口径の半径 * 対象口径の半径 * Math.PI;
			}else {
				color = 0;
				光強度マップ作成(1.0);
				for (idx=0; idx<Width; idx++){
					for (idy=0; idy<Height; idy++){
						if (color < 光強度マップG[idx, idy]){
							color = 光強度マップG[idx, idy];
						}
					}
				}

				光強度マップ作成(color);
			}

			// Only a .CSV extension gives comma separators; any other name gets tab-separated
			// values.
			if (Path.GetExtension(filename).ToUpper() == ".CSV") {
				flag = true;
			}
			using (StreamWriter sw = new StreamWriter(filename)) {
				// Outer loop runs over x, so each output line is one column of the map, with no
				// separator after its last value.
				for (int yy = 0; yy < x; yy++) {
					for (int xx = 0; xx < y; xx++) {
						sw.Write( 光強度マップG[yy,xx].ToString());
						if (xx != y - 1) {
							if(flag) {
								sw.Write(",");
							}else{
								sw.Write("\t");
							}
						}
					}
					sw.Write(Environment.NewLine);
				}
				sw.Close();
			}
		}

		public void resize(int size)
		{
			resize((int)(size * 1.3), size);
		}

		/// <summary>
		/// Every array and bitmap is sized here, so anything computed before a resize is lost.
		/// </summary>
		private void resize(int x, int y)
		{
			Width = x;
			Height = y;
			
			real_image_B電界 = new double[Width, Height];
			real_image_G電界 = new double[Width, Height];
			real_image_R電界 = new double[Width, Height];
			real_image_B磁界 = new double[Width, Height];
			real_image_G磁界 = new double[Width, Height];
			real_image_R磁界 = new double[Width, Height];
			光強度マップR = new double[Width, Height];
			光強度マップG = new double[Width, Height];
			光強度マップB = new double[Width, Height];

			for(int xx=0; xx<Width; xx++) {
				for(int yy=0; yy<Height; yy++) {
					real_image_B電界[xx,yy] = 0.0;
					real_image_G電界[xx,yy] = 0.0;
					real_image_R電界[xx,yy] = 0.0;
					real_image_B磁界[xx,yy] = 0.0;
					real_image_G磁界[xx,yy] = 0.0;
					real_image_R磁界[xx,yy] = 0.0;
					光強度マップR[xx, yy] = 0.0;
					光強度マップG[xx, yy] = 0.0;
					光強度マップB[xx, yy] = 0.0;
				}
			}

            像面イメージ = new Bitmap(Width, Height);
			断面グラフ = new Bitmap(Width, 256);
		}
		
		/// <summary>
		/// Copies rows StartLine, StartLine+StepLine, and so on from dest into this object, e.g.
		/// start 1 and step 4 copy rows 1, 5, 9. dest must be at least as large, and StepLine must
		/// be positive or the loop never ends.
		/// </summary>
		public void merge(ImageField dest, int StartLine, int StepLine)
		{
			for(int yy=StartLine; yy<Height; yy+=StepLine) {
				for(int xx=0; xx<Width; xx++) {
					real_image_B電界[xx,yy] = dest.real_image_B電界[xx,yy];
					real_image_G電界[xx,yy] = dest.real_image_G電界[xx,yy];
					real_image_R電界[xx,yy] = dest.real_image_R電界[xx, yy];
					real_image_B磁界[xx,yy] = dest.real_image_B磁界[xx, yy];
					real_image_G磁界[xx,yy] = dest.real_image_G磁界[xx, yy];
					real_image_R磁界[xx,yy] = dest.real_image_R磁界[xx, yy];
					光強度マップR[xx, yy] = dest.光強度マップR[xx, yy];
					光強度マップG[xx, yy] = dest.光強度マップG[xx, yy];
					光強度マップB[xx, yy] = dest.光強度マップB[xx, yy];
				}
			}
		}

		public void SetDelegate(repaintCallback callbackDelegate)
		{
			callback = callbackDelegate;
		}

		/// <summary>
		/// Does nothing when no delegate has been set.
		/// </summary>
		public void CallDelegate()
		{
			if (callback != null) {
				callback();
			}
		}

		/// <summary>
		/// False after construction; repaint sets it just before its final pixel loop.
		/// </summary>
		public bool isImageHolded{
			get {
				return myHoldData;
			}
		}

		/// <summary>
		/// Intensity is (E² + H²) divided by the reference; E = 3, H = 4 and reference 5 give 5.
		/// </summary>
		public double 光強度算出(double 電界強度, double 磁界強度, double 基準強度){
			return (電界強度*電界強度 + 磁界強度*磁界強度) / 基準強度;
		}

		// 電界・磁界から光強度マップを作る。二重星のときは伴星を離角・位置角だけずらして加える
		public void 光強度マップ作成(double 基準強度)
		{
			double[] 主星 = {1, 1, 1}, 伴星 = {0, 0, 0};
			int dx = 0, dy = 0;

			if (二重星描画) {
				// Separation in pixels; Convert.ToInt32 rounds each component to the nearest
				// pixel. With 位置角 90 the offset is dx = -距離 and dy = 0.
				double 距離 = 対象望遠鏡の焦点距離 * 離角 / 206265 * 1000 / 画素ピッチ;	// pixel
				dx = Convert.ToInt32(-距離 * Math.Sin(位置角 * Math.PI / 180));		// 90度:左（東）
				dy = Convert.ToInt32(-距離 * Math.Cos(位置角 * Math.PI / 180));		// 0度:上（北）
				// A magnitude difference of 2.5 gives 10^-1 = 0.1.
				double 光度比 = Math.Pow(10, -0.4 * 等級差);
				伴星 = new double[] {光度比, 光度比, 光度比};
				// Only colour mode weights each channel from the spectral types; mono mode uses 1
				// for the primary and the ratio alone for the companion.
				if (ColorMode == cColorMode) {
					LightBalancing lb = new LightBalancing();
					lb.fromスペクトル型(主星スペクトル型);
					主星 = new double[] {lb.透過率R, lb.透過率G, lb.透過率B};
					lb.fromスペクトル型(伴星スペクトル型);
					伴星 = new double[] {lb.透過率R * 光度比, lb.透過率G * 光度比, lb.透過率B * 光度比};
				}
			}

			for (int xx = 0; xx < Width; xx++) {
				for (int yy = 0; yy < Height; yy++) {
					光強度マップR[xx, yy] = 主星[0] * 光強度算出(real_image_R電界[xx, yy], real_image_R磁界[xx, yy], 基準強度);
					光強度マップG[xx, yy] = 主星[1] * 光強度算出(real_image_G電界[xx, yy], real_image_G磁界[xx, yy], 基準強度);
					光強度マップB[xx, yy] = 主星[2] * 光強度算出(real_image_B電界[xx, yy], real_image_B磁界[xx, yy], 基準強度);

					// Reading from (xx - dx, yy - dy) moves the companion's pattern by (dx, dy);
					// pixels whose source falls outside the field get only the primary.
					int sx = xx - dx, sy = yy - dy;
					if (二重星描画 && sx >= 0 && sx < Width && sy >= 0 && sy < Height) {
						光強度マップR[xx, yy] += 伴星[0] * 光強度算出(real_image_R電界[sx, sy], real_image_R磁界[sx, sy], 基準強度);
						光強度マップG[xx, yy] += 伴星[1] * 光強度算出(real_image_G電界[sx, sy], real_image_G磁界[sx, sy], 基準強度);
						光強度マップB[xx, yy] += 伴星[2] * 光強度算出(real_image_B電界[sx, sy], real_image_B磁界[sx, sy], 基準強度);
					}
				}
			}
		}

		/// <summary>
		/// Clamps to [min, max]; 300 becomes 255 and -4 becomes 0.
		/// </summary>
		int iRange(int data, int min, int max){
			int ans = data;

			if (ans<min){
				ans = min;
			}
			if (ans>max){
				ans = max;
			}

			return ans;
		}

		public void repaint()
		{
			if (二重星描画) {

				像面イメージ = new Bitmap(Width, Height);
				断面グラフ = new Bitmap(Width, 256);

			}else {

				像面イメージ = new Bitmap(Width, Height);
				断面グラフ = new Bitmap(Width, 256);
			}

			int R, G, B;
			double colormax;
			double 基準強度 = 1.0;
			double 基準光強度 = 1.0;
			int 断面データ;

			double 断面値;


			//------------------------------

			光強度マップ作成(1.0);

            // Peak of the G map at unit reference, used to scale everything that follows.
            colormax = 0;
            for (int xx = 0; xx < Width; xx++){
                for(int yy=0; yy<Height; yy++){
					if (colormax < 光強度マップG[xx, yy]){
						colormax = 光強度マップG[xx, yy];
					}
               }
            }

			// Dividing by 感度 makes the rendered peak equal 感度, so 2.0 saturates everything above
			// half the peak.
			基準強度 = colormax / 感度;
			基準光強度 = colormax;
			測定値_中央値 = colormax;

			if (正規化モード == 1) {
				// Normalization replaces both references with fnum squared, fnum = π r² / f, so
				// brightness follows aperture and focal length instead of this image's own peak.
				double fnum = 対象口径の半径 * 対象口径の半径 * Math.PI / 対象望遠鏡の焦点距離;

				基準強度 = fnum*fnum / 感度;

				基準光強度 = fnum * fnum;
			}

			// A zero reference gives an all-black image and returns before the cross-section and
			// the measurements are updated.
			if (基準光強度 == 0) {
				for(int xx=0; xx<Width; xx++) {
					for(int yy=0; yy<Height; yy++) {
						像面イメージ.SetPixel(xx, yy, Color.Black);
					}
				}
				return;
			}

			// Maps now hold values relative to the peak or fnum², used for the graph and the
			// measurements.
			光強度マップ作成(基準光強度);

			for(int xx=0; xx<Width; xx++){
				int yy = Height/2;

				断面値 = 光強度マップG[xx, yy];
				// Middle row only; a value of 0.25 gives 255 - 64 = 191, so rows below 191 are
				// white and the bar is 64 pixels high.
				断面データ = iRange(255 - Convert.ToInt32(断面値 * 255), 0, 255);

				for(int ii=255; ii>=0; ii--) {
					if(断面データ < ii) {
						断面グラフ.SetPixel(xx, ii, Color.White);
					}else {
						断面グラフ.SetPixel(xx, ii, Color.Black);
					}
				}
			}

			// Highest value along the middle row; strict comparison keeps the first x of a tie.
			測定値_第一極大=0;
			測定値_第一極大位置x=0;
			for(int xx=0; xx<Width; xx++){
				断面値 = 光強度マップG[xx, Height/2];
				if (測定値_第一極大 < 断面値){
					測定値_第一極大 = 断面値;
					測定値_第一極大位置x = xx;
				}
			}

			// Walks right while values do not rise; the minimum position is the pixel before the
			// first rise, or Width - 1 if none.
			測定値_第一極小=測定値_第一極大;
			測定値_第一極小位置x = Width - 1;		// 上がらずに端まで来たとき
			double last = 測定値_第一極大;
			for(int xx=測定値_第一極大位置x; xx<Width; xx++){
				断面値 = 光強度マップG[xx, Height/2];
				if (断面値 < 測定値_第一極小){
					測定値_第一極小 = 断面値;
				}
				if (last < 断面値){
					測定値_第一極小位置x = xx-1;
					break;
				}
				last = 断面値;
			}

			測定値_第一極小2=測定値_第一極大;
			測定値_第一極小位置x2 = 1;
			last = 測定値_第一極大;
			// Mirror walk to the left; it stops before x = 0, so the default position is 1.
			for(int xx=測定値_第一極大位置x; xx>0; xx--){
				断面値 = 光強度マップG[xx, Height/2];
				if (断面値 < 測定値_第一極小2){
					測定値_第一極小2 = 断面値;
				}
				if (last < 断面値){
					測定値_第一極小位置x2 = xx+1;
					break;
				}
				last = 断面値;
			}

			// Distance between the two minima times pixel pitch: minima at 80 and 50 with pitch
			// 0.005 give 0.15.
			測定値_エアリーディスク直径 = (測定値_第一極小位置x - 測定値_第一極小位置x2) * 画素ピッチ;



			// Climbs from one pixel past the right minimum until the first drop; if no drop occurs
			// the position keeps its previous value.
			測定値_第二極大 = 0;
			last = 光強度マップG[測定値_第一極小位置x, Height/2];
			for (int xx=測定値_第一極小位置x+1; xx<Width; xx++) {
				断面値 = 光強度マップG[xx, Height/2];
				if (測定値_第二極大 < 断面値) {
					測定値_第二極大 = 断面値;
				}
				if (last > 断面値) {
					測定値_第二極大位置x = xx-1;
					break;
				}
				last = 断面値;
			}




			// Final build with the 感度-scaled reference, used only for pixel colours.
			光強度マップ作成(基準強度);

			myHoldData = true;
				for(int xx=0; xx<Width; xx++){
					for(int yy=0; yy<Height; yy++){
						if(ColorMode == cMonoMode) {
							G = iRange(Convert.ToInt32(光強度マップG[xx, yy] * 255), 0, 255);
							R = G;
							B = G;
						}else {

							// When the R map is zero the pixel keeps only its G value, with R and
							// B both 0.
							if (光強度マップR[xx, yy] == 0) {
								G = iRange(Convert.ToInt32(光強度マップG[xx, yy] * 255), 0, 255);
 								R = iRange(Convert.ToInt32(光強度マップR[xx, yy] * 190), 0, 255);
								B = 0;
							}else{
								R = iRange(Convert.ToInt32(光強度マップR[xx, yy] * 255), 0, 255);
								G = iRange(Convert.ToInt32(光強度マップG[xx, yy] * 255), 0, 255);
								B = iRange(Convert.ToInt32(光強度マップB[xx, yy] * 255), 0, 255);
							}
						}

						// Mode 1 is linear; other modes use 256·√v, so v = 0.25 gives 128, lifting
						// faint rings. Pixels with zero G keep their linear values.
						if (描画モード == 1) {
							像面イメージ.SetPixel(xx, yy, Color.FromArgb(R, G, B));
						}else{
							if (光強度マップG[xx, yy] != 0){
								R = iRange(Convert.ToInt32(Math.Sqrt(光強度マップR[xx, yy] * 65536)), 0, 255);
								G = iRange(Convert.ToInt32(Math.Sqrt(光強度マップG[xx, yy] * 65536)), 0, 255);
								B = iRange(Convert.ToInt32(Math.Sqrt(光強度マップB[xx, yy] * 65536)), 0, 255);
							}
							像面イメージ.SetPixel(xx, yy, Color.FromArgb(R, G, B));
						}
					}
				}

		}
	}
}
