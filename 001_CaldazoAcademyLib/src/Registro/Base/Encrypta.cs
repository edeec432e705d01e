/*
 * Turns a numeric string into a ten-digit code and back using a caller-supplied seed. GeraNumero
 * pads to eight digits, XORs with the seed, appends a digit-sum check digit, permutes the first
 * eight digits by the Encode_Matrix row that digit selects, then appends a second check digit.
 * DesgeraNumero restores digit order with Decode_Matrix, using the ninth digit as the row, and
 * XORs with the seed again. The private helpers read the seed from a field that each public method
 * sets first.
 */
using System;

namespace Caldazo.Academy.Lib.Registro.Base
{
	class Encrypta
	{
        private long mlngSeed;

		/// <summary>
		/// Each row is picked by one digit 0-9; entry j names which input digit goes to output
		/// position j.
		/// </summary>
		private static int[,] Encode_Matrix = new int[,]{
            {3,1,7,6,4,5,0,2},{1,3,0,5,7,4,2,6},
            {2,3,1,7,0,6,5,4},{0,1,6,4,2,5,3,7},
            {4,3,2,0,5,7,6,1},{7,6,5,3,1,4,2,0},
            {5,2,1,7,3,0,4,6},{6,2,7,3,5,1,4,0},
            {6,3,1,0,7,5,4,2},{0,1,2,3,4,5,6,7}};
		
        private static int[,] Decode_Matrix = new int[,]{
            {6,1,7,0,4,5,3,2},{2,0,6,1,5,3,7,4}, 
            { 4,2,0,1,7,6,5,3 },{ 0,1,4,6,3,5,2,7},
            { 3,7,2,1,0,4,6,5 },{ 7,4,6,3,5,2,1,0},
            { 5,2,1,4,6,0,7,3 },{ 7,5,1,3,6,4,0,2},
            { 3,2,7,1,6,5,0,4 },{ 0,1,2,3,4,5,6,7}};
		

		public string GeraNumero(string strEntrada,long lngSeed)
		{
            mlngSeed = lngSeed;
            string d;
			// Example: "123" becomes "00000123", whose digit sum 6 becomes the first check digit.
			string saida = Format(strEntrada,"00000000");
			long i=0;
			for(int j=0;j<8;j++)
				i+=Convert.ToInt32(saida.Substring(j,1));

			// Eight digits always fit an int; any non-digit character makes Convert throw
			// FormatException.
			long val = Convert.ToInt32(saida);
			val = val ^ mlngSeed;
			// The XOR result can have more or fewer than eight digits; Embaralha pads or truncates
			// it to nine characters, check digit included.
			saida = val.ToString();

			i = i%10;
			d = i.ToString();
			saida += d;

			//Embaralha o valor gerado
			saida = Embaralha(saida);

			i = 0;
			for(int j=0;j<9;j++)
				i+= Convert.ToInt32(saida.Substring(j,1));

			// Digit sum of the nine scrambled characters mod 10, giving a ten-character result.
			d = (i%10).ToString();
			saida += d;

            return saida ;
		}

		

		/// <summary>
		/// Left-pads str1 with leading characters of str2 up to str2's length, or keeps only the
		/// last str2.Length characters; with "00000000", "123" gives "00000123" and "123456789"
		/// gives "23456789".
		/// </summary>
		public static string Format(string str1, string str2)
		{
            int strLength = str2.Length;
			int str1Length = str1.Length;

            if (str1.Length > str2.Length)
                return (str1.Substring(str1.Length - str2.Length));
			
			string saida = str2.Substring(0, str2.Length - str1.Length) + str1;
			return saida;
			
		}
		
		private string Embaralha(string strEntrada)
		{
			int index = 0;
			int intC = 0;
            string strOut;
			string [] val = new string[8];
			string [] resultado = new  string [8];
			strEntrada = Format(strEntrada,"000000000");
			//Salva em um array os valores
			for(intC=0;intC<8;intC++)
				val[intC]=strEntrada.Substring(intC,1);
			//obtém o valor da coluna
			index = Convert.ToInt32(strEntrada.Substring(strEntrada.Length-1));
			for(intC=0;intC < 8;intC++)
				resultado[intC]=val[Encode_Matrix[index,intC]];
			strOut = resultado[0] +resultado[1] + resultado[2] + resultado[3] + resultado[4] + resultado[5] + resultado[6] + resultado[7];
            string saida = index.ToString();
			strOut += saida;
			return(strOut);
		}
		
		private string Decripta(string  strEntrada)
		{
            return (Convert.ToInt64(strEntrada) ^ mlngSeed).ToString();
		}
		
		private string Desembaralha(string strEntrada)
		{
			string strOut;
			string [] val  = new string[8];
			string [] resultado  = new string[8];
			strEntrada = Format(strEntrada,"0000000000");
			// Keeps the eight scrambled digits and the row digit; the second check digit is
			// dropped without being checked.
			strEntrada = strEntrada.Substring(0,9);
			int intC = 0;
            int coluna;
			for(intC=0;intC < 8;intC++)
			{
				val[intC]=strEntrada.Substring(intC,1);
			}
			coluna = Convert.ToUInt16(strEntrada.Substring(8));
			for(intC=0;intC < 8;intC++)
			{
				resultado[intC] = val[Decode_Matrix[coluna,intC]];
			}
			strOut = resultado[0] + resultado[1] + resultado[2] + resultado[3] + resultado[4] + resultado[5] + resultado[6] + resultado[7];

            return strOut;

		}

        public string DesgeraNumero(string strEntrada, long lngSeed)
        {
            mlngSeed = lngSeed;
            strEntrada = Format(strEntrada, "0000000000");
            string decript = Desembaralha(strEntrada);

            decript = Decripta(decript);
            return decript;
        }
	}
}
