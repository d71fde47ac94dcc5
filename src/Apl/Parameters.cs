namespace SELLEZO.p5069_62.Apl
{
    /// <summary>
    /// オプションパラメータ一覧
    /// </summary>
    public class Parameters : BaseParameters
    {
        /// <summary>Parameter version of the loaded definitions.</summary>
        public string Version { get; set; } = string.Empty;

        public ItemList<Parameter> Items { get; } = new ItemList<Parameter>(i => i.IsRequired);

        /// <summary>Reads every item from the client's register image.</summary>
        public void UpdateParameters()
        {
            Items.ForEach(i => i.UpdateParameter());
        }

        public void UpdateUnit()
        {
            Items.ForEach(i => i.UpdateUnit());
        }

        /// <summary>Writes the edit values of the items to download into the register image.</summary>
        public void ApplyEdit()
        {
            Items.FindAll(i => i.Status == Status.Update).ForEach(i => i.ApplyEdit());
        }
    }
}
