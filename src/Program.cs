/*
 * Listens on UDP port 30049, decodes each datagram as UTF-8 and shows its sender address, port and
 * text, looping until a key press is seen.
 */
using System;
using System.Text;

using System.Net.Sockets;
using System.Net;

namespace ConsoleApplication1
{
    class Program
    {
        static void Main(string[] args)
        {
            Encoding enc = Encoding.UTF8;
            //Portも変更する場合はソースのPortも
            //変更してください
            UdpClient udp = new UdpClient(30049);


            // Receive blocks, so the key check runs only after a datagram arrives; the trailing \r
            // makes each report overwrite the previous one on the same console line.
            do
            {
                // 接続形式の設定 
                IPEndPoint tgtEP = null;

                //送信データ取得 
                byte[] tgtData = udp.Receive(ref tgtEP);

                //取得したデータを文字列化 
                string tgtString = enc.GetString(tgtData);

                //ソースアドレス、ソースポート、応答データの画面表示 
                Console.Write("送信元アドレス:{0}/ポート番号:{1}/受信したデータ:{2}   \r",
                    tgtEP.Address, tgtEP.Port, tgtString);
            } while (!Console.KeyAvailable);

            udp.Close();

        }
    }
}
