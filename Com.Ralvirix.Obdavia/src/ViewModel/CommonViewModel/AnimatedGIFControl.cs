/*
 * Shows an animated GIF inside a WPF Image by letting GDI+ drive the frames. When the control is
 * loaded, it reads the GIF from the application resources into a System.Drawing.Bitmap, converts
 * the current frame to a WPF BitmapSource and registers with ImageAnimator. Each frame tick is
 * posted to the dispatcher, where the frame is advanced and converted again. Unloading stops the
 * animation. StartAnimate and StopAnimate act on the bitmap created in the Loaded handler, so they
 * have something to work on only after Loaded has run.
 */
using System;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Media;
using System.Drawing.Imaging;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using System.Windows;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Com.Ralvirix.Obdavia.ViewModel.CommonViewModel
{
    public class AnimatedGIFControl : System.Windows.Controls.Image
    {
        /// <summary>
        /// gif ファイルパス
        /// </summary>
        private static readonly string gifFilePath = "/MediaManagementTool;component/Resources/LoadingCircle.gif";
        /// <summary>
        /// グラフィックスモジュールオブジェクトのデリゲート
        /// </summary>
        public delegate void FrameUpdatedEventHandler();
        /// <summary>
        /// ビットマップフレーム
        /// </summary>
        private BitmapSource _bitmapSource;
        /// <summary>
        /// ビットマップ
        /// </summary>
        private Bitmap _bitmap;
        /// <summary>
        /// 指定されたビットマップ オブジェクトを削除し、このオブジェクトで使用されていたすべてのシステム リソースを解放する
        /// </summary>
        /// <param name="hObject">ビットマップ オブジェクトへのハンドル。</param>
        /// <returns>関数が成功すると、戻り値は TRUE。関数が失敗すると、戻り値は FALSE</returns>
        [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// OnInitialized イベントをオーバーライドする
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // Loading waits for Loaded instead of running here, and Unloaded stops the timer. If
            // Loaded fires again after the control re-enters the visual tree, a new Bitmap is read
            // and animated.
            Loaded+=new System.Windows.RoutedEventHandler(AnimatedGIFControl_Loaded);
            Unloaded+=new System.Windows.RoutedEventHandler(AnimatedGIFControl_Unloaded);
        }
        /// <summary>
        /// アニメーション表示処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">ルーテッド イベント引数</param>
        private void AnimatedGIFControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // The relative URI is resolved against the application's resources, and the stream
            // feeds the GDI+ Bitmap whose frames ImageAnimator steps through.
            System.Windows.Resources.StreamResourceInfo streamResourceInfo = System.Windows.Application.GetResourceStream(new Uri(gifFilePath, UriKind.Relative));
            _bitmap = new Bitmap(streamResourceInfo.Stream);
            // The first frame is shown at once, before any frame tick arrives.
            _bitmapSource = GetBitmapSource(_bitmap);
            Source = _bitmapSource;
            StartAnimate();
        }
        /// <summary>
        /// アニメーション停止処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">ルーテッド イベント引数</param>
        private void AnimatedGIFControl_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            StopAnimate();
        }
        /// <summary>
        /// アニメーション開始
        /// </summary>
        public void StartAnimate()
        {
            // ImageAnimator calls OnFrameChanged on its own timer thread each time the GIF's frame
            // delay elapses.
            System.Drawing.ImageAnimator.Animate(_bitmap, new EventHandler(OnFrameChanged));
        }
        /// <summary>
        /// アニメーション停止
        /// </summary>
        public void StopAnimate()
        {
            // A new delegate is enough to unregister, because delegates compare equal when their
            // target and method match, so this removes the one added in StartAnimate.
            System.Drawing.ImageAnimator.StopAnimate(_bitmap, new EventHandler(OnFrameChanged));
        }
        /// <summary>
        /// 画像更新時の呼出し毎にフレームビットマップを更新する
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void OnFrameChanged(object sender, EventArgs e)
        {
            // The tick arrives off the UI thread, while Source and InvalidateVisual belong to the
            // dispatcher thread, so the update is queued there instead of run here.
            Dispatcher.BeginInvoke(DispatcherPriority.Normal, new FrameUpdatedEventHandler(FrameUpdatedCallback));
        }
        /// <summary>
        /// 更新されたフレームを取得して表示
        /// </summary>
        private void FrameUpdatedCallback()
        {
            // UpdateFrames moves the Bitmap to the frame that is now due, so the conversion below
            // captures the new frame.
            System.Drawing.ImageAnimator.UpdateFrames();
            if (_bitmapSource != null)
            {
                _bitmapSource.Freeze();
            }
            // Every tick builds a fresh BitmapSource, and the previous one is frozen just before
            // it is replaced.
            _bitmapSource = GetBitmapSource(_bitmap);
            Source = _bitmapSource;
            InvalidateVisual();
            GC.Collect();
        }
        /// <summary>
        /// Bitmap型からBitmapSource型への変換
        /// </summary>
        /// <param name="bitmap">画像</param>
        /// <returns>BitmapSource 画像</returns>
        private BitmapSource GetBitmapSource(System.Drawing.Bitmap bitmap)
        {
            // A null bitmap yields null, which clears Source instead of throwing.
            if (bitmap == null)return null;
            IntPtr imageHandle = IntPtr.Zero;
            try
            {
                // GetHbitmap makes a GDI bitmap whose handle the caller owns.
                // CreateBitmapSourceFromHBitmap copies its pixels, so the finally block can delete
                // the handle even though the return value is already built. Int32Rect.Empty takes
                // the whole image.
                imageHandle = bitmap.GetHbitmap();
                return Imaging.CreateBitmapSourceFromHBitmap(imageHandle, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                if (imageHandle != IntPtr.Zero)
                {
                    DeleteObject(imageHandle);
                }
            }
        }
    }
}
