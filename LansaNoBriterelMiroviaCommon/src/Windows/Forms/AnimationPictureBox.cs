/*
 * Cycles a PictureBox through a list of images on a 200 ms timer: assigning ImageList restarts at
 * the first image and runs the timer only for a non-empty list, and each tick advances one frame,
 * wrapping at the end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LansaNo.Briterel.MiroviaCommon.Windows.Forms
{
    /// <summary>
    /// 画像リストを順に切り替えて表示するピクチャーボックスです。
    /// </summary>
    public class AnimationPictureBox : PictureBox
    {
        /// <summary>
        /// 切り替えのタイマーです。
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 200 };

        /// <summary>
        /// 表示する画像のリストです。
        /// </summary>
        private List<Image> imageList;

        /// <summary>
        /// 表示中の画像の番号です。
        /// </summary>
        private int frame;

        /// <summary>
        /// アニメーションピクチャーボックスのインスタンスを初期化します。
        /// </summary>
        public AnimationPictureBox()
        {
            this.timer.Tick += new EventHandler(this.timer_Tick);
        }

        /// <summary>
        /// 表示する画像のリストを取得、設定します。null の場合は切り替えを止めます。
        /// </summary>
        public List<Image> ImageList
        {
            get { return this.imageList; }
            set
            {
                this.imageList = value;
                this.frame = 0;
                // A null or empty list stops the timer but leaves the last shown Image in place.
                this.timer.Enabled = value != null && value.Count > 0;
                if (this.timer.Enabled)
                {
                    this.Image = value[0];
                }
            }
        }

        /// <summary>
        /// 次の画像に切り替えます。
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // With three images, frame 2 wraps back to 0.
            this.frame = (this.frame + 1) % this.imageList.Count;
            this.Image = this.imageList[this.frame];
        }

        /// <summary>
        /// 使用中のリソースを破棄します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the timer is disposed; the images remain the list supplier's to dispose.
                this.timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
