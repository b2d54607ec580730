/*
 * Sets up the card evaluation view as a popup when its properties are initialized.
 */
using GameFramework;

public class CardsEvaluationView : UIBaseView{
    #region methods

    protected override void InitViewProperty()
    {
        // 调用基类方法
        base.InitViewProperty();
        SetPopupViewProperty();
    }
    #endregion
}
