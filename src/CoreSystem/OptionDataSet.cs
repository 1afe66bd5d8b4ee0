/*
 * Holds user and option settings as a DataContract record for serialization, with the constructor
 * supplying defaults and nested option sets. Helper methods map the current user number and page
 * into save slot numbers.
 */
using System.Runtime.Serialization;

namespace CoreSystem
{
	[DataContract]
	public class OptionDataSet
	{
		[DataMember]public	bool	fullScreen;
		[DataMember]public	int		currentUserNo;
		[DataMember]public	string	currentUserName;
		[DataMember]public	int		newUserNo;
		[DataMember]public	int		currentUserPage;
		[DataMember]public	int		debugLevel;
		[DataMember]public	string	systemInfo;
		[DataMember]public	string	systemInfo2;
		[DataMember]public	DefaultDataSet	defaultOption;
		[DataMember]public	AdvOptionDataSet	advOption;
		[DataMember]public	BattleOptionDataSet	battleOption;
		[DataMember]public	DungeonOptionDataSet	dungeonOption;
		[DataMember]public	string	gameSeriale;
		[DataMember]public	string	eqCode;
		[DataMember]public	string	productName;
		
		public	OptionDataSet()
		{
			fullScreen = false;
			currentUserNo = 1;
			currentUserName = "";
			// -1 when no new user number has been assigned yet.
			newUserNo = -1;
			currentUserPage = 0;
			debugLevel = 0;
			systemInfo = "";
			systemInfo2 = "";
			defaultOption = new DefaultDataSet();
			advOption = new AdvOptionDataSet();
			battleOption = new BattleOptionDataSet();
			dungeonOption = new DungeonOptionDataSet();
		}
        /// <summary>
        /// Wraps user numbers 1 and up cyclically into 1..n, e.g. currentUserNo 7 and n 5 give
        /// ((7-1)%5)+1 = 2. Non-positive user numbers give 0, and n must be nonzero.
        /// </summary>
        public	int	GetSaveTarget(int n)
        {
            if (currentUserNo > 0)
            {
                return ((currentUserNo-1) % n) + 1;
            }
            return 0;
        }
        /// <summary>
        /// Pages hold ten slots each, so page 2 with n 3 gives 23; n of zero or below is returned
        /// unchanged.
        /// </summary>
        public	int	GetSaveNumber(int n)
        {
            if (n>0)
            {
                return (currentUserPage*10)+n;
            }
            return n;
        }
        /// <summary>
        /// gameSeriale and eqCode stay null from construction until this is called.
        /// </summary>
        public	void SetSeriale(string s,string n)
        {
            gameSeriale = s;
            eqCode = n;
        }
		/// <summary>
		/// Returns the instance itself.
		/// </summary>
		public	object	OnTestOutPut()
		{
			return this;
		}
	}
}
