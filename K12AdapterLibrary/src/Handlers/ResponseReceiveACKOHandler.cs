/*
 * Runs the naming sequence for each tablet from its ACK-O replies. A 0x23 reply resends the
 * pending command if the session is bound, and otherwise sends STNO with the student number and
 * name. An STNO reply broadcasts the first entry of NameAry through DLHZ, or sends BDOK once
 * NameAry is empty. Each DLHZ reply removes its name and continues the same way, and the BDOK
 * reply sets IsBind. Every step finds the session through GetSession(byte[]), which also registers
 * or refreshes the device, and does nothing when no session exists.
 */
using K12AdapterLibrary.AnswerAdapter;
using K12AnswerAdapter;
using System;
using System.Collections.Generic;
using System.Linq;

namespace K12AdapterLibrary.Handlers
{
    /// <summary>
    /// 处理ACK-O
    /// </summary>
    public class ResponseReceiveACKOHandler
    {
        /// <summary>
        /// A null model, or a Cmd that matches none of the four branches, is ignored.
        /// </summary>
        public void Entry(ACKOModel model)
        {
            if (model == null)
            {
                return;
            }
            if (model.Cmd == 0x23)//点名回应
            {
                Receive_CSRS(model);
            }
            else if(model.Cmd == 0x0b)//发送姓名回应
            {
                Receive_STNO(model);
            }
            else if(model.Cmd == 0x0c)//广播姓名回应
            {
                Receive_DLHZ(model);
            }
            else if(model.Cmd == 0x24)//绑定姓名回应
            {
                Receive_BDOK(model);
            }
          
        }

        /// <summary>
        /// 点名回应
        /// </summary>
        /// <param name="model"></param>
        private void Receive_CSRS(ACKOModel model)
        {
            // Null when the MAC has no cached student or no class is open yet, in which case the
            // reply is dropped.
            K12AnwerAdapterSession session = K12AnwerAdapterSessionFactory.GetSession(model.MacAddress);
            if(session != null)
            {
                // IsBind is set by Receive_BDOK. Until then each roll-call reply restarts naming
                // with STNO.
                if (session.IsBind)//发送答题
                {       
                    K12DeviceManager.Instance.RepeateSend(model.MacAddress);
                }
                else //没有绑定姓名
                {
                    BulidCmdStatus bulildCmdStatus;
                    byte[] cmdSTNOValue = BulidCommond.Bulid_CMD_STNO(out bulildCmdStatus, model.MacAddress,session.sNumber,"", session.name);
                    K12DeviceManager.Instance.Send( bulildCmdStatus, cmdSTNOValue,true);//发送命令   
                }
            }
        }

        /// <summary>
        /// 发送姓名回应
        /// </summary>
        /// <param name="model"></param>
        private void Receive_STNO(ACKOModel model)
        {
            K12AnwerAdapterSession session = K12AnwerAdapterSessionFactory.GetSession(model.MacAddress);
            if(session != null)
            {
                BulidCmdStatus bulildCmdStatus;
                // NameAry is consumed front to back. With [A, B]: the STNO reply sends DLHZ A; the
                // reply for A removes it and sends DLHZ B; the reply for B removes it and sends
                // BDOK; the BDOK reply sets IsBind.
                if (session.NameAry.Count > 0)
                {
                    //广播姓名，是由较小的paipos进行广播的，如果广播完了，需要通知master是哪个具体的pad回应该人
                    string name = session.NameAry.First();
                    //用户没有绑定姓名，则发送广播
                    byte[] cmdDLHZValue = BulidCommond.Bulid_CMD_DLHZ(out bulildCmdStatus, model.MacAddress, name);
                    K12DeviceManager.Instance.Send( bulildCmdStatus, cmdDLHZValue,true);//发送命令   
                }
                else//命名完毕
                {
                    byte[] cmdBDOKValue = BulidCommond.Bulid_CMD_BDOK(out bulildCmdStatus, model.MacAddress);
                    K12DeviceManager.Instance.Send(bulildCmdStatus, cmdBDOKValue,true);//发送命令                    
                }
            }
           
        }

        /// <summary>
        /// 广播姓名回应
        /// </summary>
        /// <param name="model"></param>
        private void Receive_DLHZ(ACKOModel model)
        {
            K12AnwerAdapterSession session = K12AnwerAdapterSessionFactory.GetSession(model.MacAddress);
            if (session != null)
            {
                // A reply for a name no longer in the list returns without sending, so a duplicate
                // reply does not move the sequence on twice.
                if (session.NameAry.Contains(model.Name))
                {
                    session.NameAry.Remove(model.Name);
                }
                else
                {
                    return;
                }
                BulidCmdStatus bulildCmdStatus;
                if (session.NameAry.Count > 0)
                {
                    //广播姓名，是由较小的paipos进行广播的，如果广播完了，需要通知master是哪个具体的pad回应该人
                    string name = session.NameAry.First();
                    //用户没有绑定姓名，则发送广播
                    byte[] cmdDLHZValue = BulidCommond.Bulid_CMD_DLHZ(out bulildCmdStatus, model.MacAddress, name);
                    K12DeviceManager.Instance.Send( bulildCmdStatus, cmdDLHZValue,true);//发送命令   
                }
                else//命名完毕
                {
                    // Reached when the acknowledged name was the last one, and ends naming with
                    // BDOK.
                    byte[] cmdBDOKValue = BulidCommond.Bulid_CMD_BDOK(out bulildCmdStatus, model.MacAddress);
                    K12DeviceManager.Instance.Send(bulildCmdStatus, cmdBDOKValue,true);//发送命令                    
                }
            }
           
        }

        /// <summary>
        /// 绑定姓名回应
        /// </summary>
        /// <param name="model"></param>
        private void Receive_BDOK(ACKOModel model)
        {
            K12AnwerAdapterSession session = K12AnwerAdapterSessionFactory.GetSession(model.MacAddress);
            if(session!= null)
            {
                // From now on, roll-call replies for this device trigger RepeateSend instead of
                // naming.
                session.IsBind = true;
            }
        }
    }
}
