using System.Windows.Forms;

using GalviTec.NET.Controls;
using GalviTec.NET.Manager;
using GalviTec.NET.Properties;

namespace GalviTec.NET.Dialogs
{
	/// <summary>
	/// Mini View 대화상자
	/// </summary>
	public class MiniViewDialog : Form
	{
		#region [Constructor, Destructor]

		/// <summary>
		/// 생성자
		/// </summary>
		internal MiniViewDialog()
		{
		  // The language is set after InitializeComponent so the localized title replaces the
		  // designer's "Mini View".
		  this.InitializeComponent();
		  this.SetMiniViewDialog();
		}

		/// <summary>
		/// Form.OnLoad 메서드에 대한 호출을 발생시킵니다
		/// </summary>
		/// <param name="e">System.EventArgs입니다 이벤트 데이터가 들어 있는 EventArgs입니다</param>
		protected override void OnLoad(System.EventArgs e)
		{
		  base.OnLoad(e);

		  // The theme is applied after base.OnLoad, once all designer controls exist.
		  ThemeApplier.Apply(this, ThemeApplier.Current);
		}

		#endregion [Constructor, Destructor]

		#region [Language Manager]

		/// <summary>
		/// Mini View 대화상자 언어 설정
		/// </summary>
		internal void SetMiniViewDialog()
		{
		  // Without a loaded language the designer title stays.
		  if (!LanguageManager.IsLoaded())
			return;

		  this.Text = LanguageManager.GetString("T00898", "Mini View");
		}

		#endregion [Language Manager]

		#region [Windows Form Designer]

		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// 대화상자가 사용한 모든 리소스를 정리한다
		/// </summary>
		protected override void Dispose(bool disposing)
		{
		  if (disposing && (this.components != null))
		  {
			this.components.Dispose();
		  }
		  base.Dispose(disposing);
		}

		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
		  System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MiniViewDialog));
		  this.SuspendLayout();
		  // 
		  // MiniViewDialog
		  // 
		  this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
		  this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		  this.ClientSize = new System.Drawing.Size(584, 561);
		  this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		  this.MaximizeBox = false;
		  this.MinimizeBox = false;
		  this.MinimumSize = new System.Drawing.Size(300, 300);
		  this.Name = "MiniViewDialog";
		  this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
		  this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		  this.Text = "Mini View";
		  this.ResumeLayout(false);
		}

		#endregion [Windows Form Designer]
	}
}
