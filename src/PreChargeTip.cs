/*
 * Shows a unit price, a charge quantity and a price from three public fields; the caller must set
 * them before the form loads, because the Load handler reads them only once.
 */
using System;
using System.Windows.Forms;

namespace Charge
{
    /// <summary>
    /// 卡内还有余额时，询问是否清除：Yes 清除，No 不清除
    /// </summary>
    public partial class PreChargeTip : Form
    {
        public decimal DANJIA;//单价
        public decimal YUQI;//充量
        public decimal JIAGE;//价格

        public PreChargeTip()
        {
            InitializeComponent();
        }

        private void PreChargeTip_Load(object sender, EventArgs e)
        {
            LBL_DANJIA.Text = string.Format("单价：{0} 元/吨", DANJIA);
            LBL_YUQI.Text = string.Format("充量：{0} 吨", YUQI);
            LBL_JIAGE.Text = string.Format("价格：{0} 元", JIAGE);
        }
    }
}
