namespace PetkaArchiver
{
    // Состояние выполняемой команды: рабочий поток пишет, таймер формы читает
    public static class Status
    {
        #region Attributes

        public static readonly string NameVer = "PetkaArchiver v1.3";

        public static string Text = "";
        public static int Value;
        public static int Maximum;
        public static volatile bool Interrupted;
        public static volatile bool Stopped;

        // Каждая команда заканчивается последним Status.Value++, заполняющим полосу
        public static bool Finished
        {
            get { return Value >= Maximum; }
        }

        #endregion
    }
}
