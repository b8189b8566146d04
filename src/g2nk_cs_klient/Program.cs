namespace g2nk_cs_klient
{
	static class Program
	{
		[System.STAThread]
		static void Main()
		{
			System.Windows.Forms.Application.Run(new ClientForm());
		}
	}
}
