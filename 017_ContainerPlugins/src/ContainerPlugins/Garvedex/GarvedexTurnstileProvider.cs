/*
 * Connects to a turnstile device through the kernel held by ManagerProvider.Instance, and handles
 * its access events, display messages, rotation state and fingerprint templates. Start registers
 * the provider with the manager over UDP or serial. CardAdded then stores the device thread id,
 * pushes the display messages, sets the default rotation, starts a 5-second timer and reconciles
 * fingerprints. OnRegistro and SetState switch the turnstile into a temporary released state and
 * set a deadline in _nextDirectionConfig; the timer compares the clock against that deadline and
 * restores the default rotation through UpdateTurnstileStatus. Most device work is handed to
 * ManagerProvider.Instance.BeginInvoke instead of running on the caller's thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using Caldazo.Academy.EquipmentIntegrationPlugin;
using Caldazo.Academy.EquipmentIntegrationPlugin.EquipmentContainer.Providers.Garvedex;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Entities.EntityQueries;
using Caldazo.Academy.Lib.Util;
using Caldazo.AccessControl.Actions;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

using Kernel7x;


namespace ContainerPlugins.Garvedex
{
  public partial class GarvedexTurnstileProvider : GarvedexTurnstileProviderBase
  {
    /// <summary>
    /// Backing delegate for OnActionEntered; OnRegistro invokes it directly.
    /// </summary>
    private EventHandler _onActionEntered;
    private Alternativo _kernel;
    private string _pollingMessage = "";
    private bool _autoFixRecoverFingerPrints;
    private bool _autoFixRemoveFingerPrints;
    private SMsgEstilo _pEstiloPadrao;
    private SMsgEstilo _pEstiloEntrada;
    private SMsgEstilo _pEstiloSaida;
    private string _pMsgPadraoLinha1;
    private string _pMsgPadraoLinha2;
    private string _pMsgSaidaLinha1;
    private string _pMsgSaidaLinha2;
    private string _pMsgEntradaLinha1;
    private string _pMsgEntradaLinha2;
    private byte _pTempoPadrao;
    private byte _pTempoEntrada;
    private byte _pTempoSaida;
    private bool _isRunning = false;
    /// <summary>
    /// Created and started in CardAdded, stopped in Stop; each tick calls VerifyStatus.
    /// </summary>
    private Timer _timer;
    private int _templatesTotal = 0;
    private bool _firmwareOld = false;
    /// <summary>
    /// Set by every SetState call so that a countdown loop from an earlier grant stops at its next
    /// check and skips restoring the default rotation.
    /// </summary>
    private bool _break = false;
    /// <summary>
    /// True while a SetState delegate is queued or running; it is cleared in that delegate's
    /// finally block.
    /// </summary>
    private bool _settingState = false;
    /// <summary>
    /// Rotation the turnstile returns to after each access; CardAdded sets it from _freeDirection.
    /// </summary>
    private SStatusGiro _statusGiroDefault;
    /// <summary>
    /// Rotation most recently sent to the device, compared with _statusGiroDefault to decide
    /// whether a restore is needed.
    /// </summary>
    private SStatusGiro _statusGiroCurrent = SStatusGiro.csgLibAmbosLadosForever;
    /// <summary>
    /// Deadline after which VerifyStatus restores the default rotation; DateTime.MaxValue means no
    /// restore is pending.
    /// </summary>
    private DateTime _nextDirectionConfig = DateTime.MinValue;

    public override event System.EventHandler OnActionEntered
    {
      // Lock-free subscribe: if another thread changes _onActionEntered between the read and the
      // CompareExchange, the exchange returns the newer value and the combine is retried on it, so
      // no concurrent subscription is lost.
      add
      {
        EventHandler oldHandler;
        EventHandler currentHandler = _onActionEntered;
        do
        {
          oldHandler = currentHandler;
          EventHandler newHandler = (EventHandler)System.Delegate.Combine(oldHandler, value);
          currentHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref _onActionEntered, newHandler, oldHandler);
        } while (currentHandler != oldHandler);
      }
      // Same retry loop as add, using Delegate.Remove.
      remove
      {
        EventHandler oldHandler;
        EventHandler currentHandler = _onActionEntered;
        do
        {
          oldHandler = currentHandler;
          EventHandler newHandler = (EventHandler)System.Delegate.Remove(oldHandler, value);
          currentHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref _onActionEntered, newHandler, oldHandler);
        } while (currentHandler != oldHandler);
      }
    }

    /// <summary>
    /// Locked on itself wherever it is touched; LoadFirToMemory and QueueFingerPrint add Load
    /// entries and DequeueNews drains them into _allFingerPrintsList.
    /// </summary>
    public Queue<HamsterFingerPrint> FingerPrintQueue = new Queue<HamsterFingerPrint>();
    private FingerPrintList _allFingerPrintsList = new FingerPrintList();
    public GarvedexTurnstileProvider()
    {
      // The provider counts as stopped until the delegate queued by Start clears this flag, so
      // SetState does nothing before then.
      Stopped = true;
    }

    public override void StateSendDefaultMessage()
    {
    }


    public override void SetState(AllDevicesManager.TurnstileSituation situation, Caldazo.Academy.Lib.EnumsUtil.EnumAccessError errorMessage, Hashtable specialFields)
    {
      // Set before the guard below, so a running countdown is interrupted even when this call is
      // then dropped.
      _break = true;
      System.Console.WriteLine(string.Format(" SetState({0})", situation));
      //Config de evita travamento ao fazer múltiplas chamadas assíncronas
      if (Stopped || (_settingState && (DateTime.Now - _startCommandTime).Seconds < 3))
      {
        return;
      }
      _startCommandTime = DateTime.Now;
      //Config de evita travamento ao fazer múltiplas chamadas assíncronas

      _settingState = true;
      // The device commands and the one-second sleeps run inside this queued delegate, not on the
      // caller's thread.
      ManagerProvider.Instance.BeginInvoke((MethodInvoker)delegate
      {
        try
        {
          if (situation == AllDevicesManager.TurnstileSituation.Granted)
          {
              _break = false;
              // With a blocked default, one entry-only release is sent with _openTime as its time.
              // Otherwise a both-sides release is re-sent each second with a shrinking time: for
              // _openTime 3 it sends 3, 2, 1, one second apart.
              if (_statusGiroDefault == SStatusGiro.csgBloqueada)
              {
                  BeginUnblockTurntile(SStatusGiro.csgLibEntrada);
                  ManagerProvider.Instance.Kernel.get_EnviaTipoCatraca(_thread, SStatusGiro.csgLibEntrada, (byte)_openTime);
                  System.Console.WriteLine(string.Format(" ManagerProvider.Instance.Kernel.get_EnviaTipoCatraca({0},\r\n                                    {1},\r\n                                    {2})", _thread, situation, _openTime));

                  // The release beep is sent only when _firmwareOld is false.
                  if (!_firmwareOld)
                  {
                      ManagerProvider.Instance.Kernel.get_EnviaBeep(_thread, SBeep.cbLiberado);
                      System.Console.WriteLine(string.Format("ManagerProvider.Instance.Kernel.get_EnviaBeep({0}, {1});", _thread, SBeep.cbLiberado));
                  }
              }
              else
              {
                  for (int i = 0; i < _openTime; i++)
                  {
                      BeginUnblockTurntile(SStatusGiro.csgLibAmbosLados);
                      ManagerProvider.Instance.Kernel.get_EnviaTipoCatraca(_thread, SStatusGiro.csgLibAmbosLados, (byte)(_openTime - i));
                      System.Console.WriteLine(string.Format("ManagerProvider.Instance.Kernel.get_EnviaTipoCatraca({0},\r\n                                        {1},\r\n                                        {2});", _thread, SStatusGiro.csgLibAmbosLados, (byte)(_openTime - i)));
                      // Beeps only on the first pass so the user hears a single signal.
                      if (i == 0 && !_firmwareOld)
                      {
                          ManagerProvider.Instance.Kernel.get_EnviaBeep(_thread, SBeep.cbLiberado);
                          System.Console.WriteLine(string.Format(" ManagerProvider.Instance.Kernel.get_EnviaBeep({0}, {1});", _thread, SBeep.cbLiberado));
                      }
                      // Checked after the send, so each grant reaches the device at least once
                      // before an interruption or Stop ends the loop.
                      if (_break || !_isRunning)
                      {
                          break;
                      }
                      System.Threading.Thread.Sleep(1000);
                  }
                  // An interrupted loop leaves the rotation to whichever SetState interrupted it.
                  if (!_break)
                  {
                      UpdateTurnstileStatus();
                  }
              }
              AllDevicesManager.Instance.AddAction(new TraceAction { Situation = AllDevicesManager.TurnstileSituation.Granted });
          }
          else
          {
              // Denied path: shows the message, beeps, keeps it visible for one second and then
              // rewrites the default messages.
              SendMessage("Acesso Negado");
              ManagerProvider.Instance.Kernel.get_EnviaBeep(_thread, SBeep.cbNegado);
              System.Console.WriteLine(string.Format("ManagerProvider.Instance.Kernel.get_EnviaBeep({0}, {1});", _thread, SBeep.cbNegado));
              System.Threading.Thread.Sleep(1000);
              SendDefaultMessage();
          }

        }
        finally
        {
          _settingState = false;
        }
      });
    }

    int _errorCount = 0;
    DateTime _startCommandTime;

    /// <summary>
    /// Only records the intended rotation and schedules its restore; callers send the command
    /// themselves. For example, with _openTime 5 the restore becomes due 8 seconds later, and
    /// because the timer ticks every 5 seconds it may run up to 5 seconds after that.
    /// </summary>
    private void BeginUnblockTurntile(SStatusGiro sStatusGiro)
    {
      _statusGiroCurrent = sStatusGiro;
      _nextDirectionConfig = DateTime.Now.AddSeconds(_openTime + 3);
    }

    /// <summary>
    /// Timer callback; once the deadline has passed it sends the default rotation without forcing
    /// it.
    /// </summary>
    private void VerifyStatus()
    {
      if (DateTime.Now > _nextDirectionConfig)
      {
        UpdateTurnstileStatus(false);
      }
    }

    [STAThread]
    public override void Start()
    {
      
      // These values are what ConfigMessages, SendDefaultMessage and SendMessage write to the
      // device display.
      Console.WriteLine("Inicializando catraca Garvedex");
      _pEstiloPadrao = SMsgEstilo.cmeDataHora;
      _pEstiloEntrada = SMsgEstilo.cmePersonalizada;
      _pEstiloSaida = SMsgEstilo.cmePersonalizada;
      _pMsgPadraoLinha1 = "";
      _pMsgPadraoLinha2 = _academyName;
      _pMsgSaidaLinha1 = "Saida OK";
      _pMsgSaidaLinha2 = "";
      _pMsgEntradaLinha1 = "Entrada OK";
      _pMsgEntradaLinha2 = "";
      _pTempoPadrao = 1;
      _pTempoEntrada = 1;
      _pTempoSaida = 1;
      _isRunning = true;

      // Registration runs in the queued delegate; the manager is then expected to call CardAdded
      // with the device thread.
      ManagerProvider.Instance.BeginInvoke((MethodInvoker)delegate
      {
        Stopped = false;
        if (_enumComType == EnumComType.UDP)
        {
          ManagerProvider.Instance.Add(_ip, _port, this);
        }
        else if (_enumComType == EnumComType.Serial)
        {
          // Any _speed not listed in the switch falls back to 115200.
          SVelocidade vel = SVelocidade.cv115200;
          switch (_speed)
          {
            case 115200:
              vel = SVelocidade.cv115200;
              break;
            case 19200:
              vel = SVelocidade.cv19200;
              break;
            case 57600:
              vel = SVelocidade.cv57600;
              break;
            case 9600:
              vel = SVelocidade.cv9600;
              break;
          }
          ManagerProvider.Instance.Add(_numRelogio, _serialPort, vel, this);
        }
      });
    }



    /// <summary>
    /// Queues every stored finger template as a Load entry and resets _templatesTotal so that
    /// DequeueNews counts them again.
    /// </summary>
    private void LoadFirToMemory()
    {
      if (!_isRunning)
      {
        return;
      }

      List<FingerPrint> fingerPrints = FingerPrint.SelectAll(FingerPrint.EnumTemplateType.Finger);
      int ftTotal = fingerPrints.Count;
      _templatesTotal = 0;

      fingerPrints.ForEach((fingerPrint) =>
        {
          lock (FingerPrintQueue)
          {
            this.FingerPrintQueue.Enqueue(new HamsterFingerPrint(fingerPrint)
            {
              FingerPrintAction = EnumFingerPrintAction.Load
            });
          }
        });
    }


    /// <summary>
    /// Sends the default rotation only when it differs from the current one or when forced, and
    /// skips an unforced send while the default is csgInicial. On success the state is synced and
    /// no restore is pending; on failure the deadline is set to now so the next timer tick retries.
    /// </summary>
    private void UpdateTurnstileStatus(bool force = false)
    {
      if (!_isRunning)
      {
        return;
      }

      if (_statusGiroDefault != _statusGiroCurrent || force)
      {
        if (_statusGiroDefault != SStatusGiro.csgInicial || force)
        {
          System.Console.WriteLine(string.Format("ManagerProvider.Instance.Kernel.get_EnviaTipoCatraca({0}, {1}, 0)", _thread, _statusGiroDefault));
          if (ManagerProvider.Instance.Kernel.get_EnviaTipoCatraca(_thread, _statusGiroDefault, 0))
          {
            _statusGiroCurrent = _statusGiroDefault;
            _nextDirectionConfig = DateTime.MaxValue;
            System.Console.WriteLine("Comando executado com sucesso");
          }
          else
          {
            System.Console.WriteLine("Comando executado com erro");
            _nextDirectionConfig = DateTime.Now;
          }
        }
        else
        {
          _nextDirectionConfig = DateTime.MaxValue;
        }
      }
      else
      {
        _nextDirectionConfig = DateTime.MaxValue;
      }


    }

    /// <summary>
    /// Reads the messages stored on the device and rewrites them from the local fields only when
    /// some field differs; the device's strings are trimmed before comparing. If the read fails,
    /// nothing is sent.
    /// </summary>
    private void ConfigMessages()
    {
      if (!_isRunning)
      {
        return;
      }

      SMsgEstilo pEstiloPadrao, pEstiloEntrada, pEstiloSaida;
      string pMsgPadraoLinha1, pMsgPadraoLinha2, pMsgSaidaLinha1, pMsgSaidaLinha2, pMsgEntradaLinha1, pMsgEntradaLinha2;
      byte pTempoPadrao, pTempoEntrada, pTempoSaida;
      if (ManagerProvider.Instance.Kernel.get_RecebeMsgPadraoB(_thread, out pEstiloPadrao, out pEstiloEntrada, out pEstiloSaida, out pMsgPadraoLinha1, out pMsgPadraoLinha2, out pMsgEntradaLinha1, out pMsgEntradaLinha2, out pMsgSaidaLinha1, out pMsgSaidaLinha2, out pTempoPadrao, out pTempoEntrada, out pTempoSaida))
      {
        if (pEstiloPadrao != _pEstiloPadrao ||
            pEstiloEntrada != _pEstiloEntrada ||
            pEstiloSaida != _pEstiloSaida ||
            (pMsgPadraoLinha1.Trim() != _pMsgPadraoLinha1) ||
            (pMsgPadraoLinha2.Trim() != _pMsgPadraoLinha2) ||
            (pMsgSaidaLinha1.Trim() != _pMsgSaidaLinha1) ||
            (pMsgSaidaLinha2.Trim() != _pMsgSaidaLinha2) ||
            (pMsgEntradaLinha1.Trim() != _pMsgEntradaLinha1) ||
            (pMsgEntradaLinha2.Trim() != _pMsgEntradaLinha2) ||
            pTempoPadrao != _pTempoPadrao ||
            pTempoEntrada != _pTempoEntrada ||
            pTempoSaida != _pTempoSaida)
        {

          ManagerProvider.Instance.Kernel.get_EnviaMsgPadrao(_thread, _pEstiloPadrao, _pEstiloEntrada, _pEstiloSaida, _pMsgPadraoLinha1, _pMsgPadraoLinha2, _pMsgEntradaLinha1, _pMsgEntradaLinha2, _pMsgSaidaLinha1, _pMsgSaidaLinha2, _pTempoPadrao, _pTempoEntrada, _pTempoSaida);

        }
      }
    }

    /// <summary>
    /// Rewrites all display messages from the local fields.
    /// </summary>
    private void SendDefaultMessage()
    {
      ManagerProvider.Instance.Kernel.get_EnviaMsgPadrao(_thread, _pEstiloPadrao, _pEstiloEntrada, _pEstiloSaida, _pMsgPadraoLinha1, _pMsgPadraoLinha2, _pMsgEntradaLinha1, _pMsgEntradaLinha2, _pMsgSaidaLinha1, _pMsgSaidaLinha2, _pTempoPadrao, _pTempoEntrada, _pTempoSaida);
    }

    /// <summary>
    /// Same write as SendDefaultMessage, but the default style becomes personalised and its two
    /// lines become the given message and an empty line.
    /// </summary>
    private void SendMessage(string message)
    {
      SMsgEstilo estilo = SMsgEstilo.cmePersonalizada;
      ManagerProvider.Instance.Kernel.get_EnviaMsgPadrao(_thread, estilo, _pEstiloEntrada, _pEstiloSaida, message, "", _pMsgEntradaLinha1, _pMsgEntradaLinha2, _pMsgSaidaLinha1, _pMsgSaidaLinha2, _pTempoPadrao, _pTempoEntrada, _pTempoSaida);
    }

    /// <summary>
    /// Clearing _isRunning first makes the countdown loop and the CardAdded steps stop. The manager
    /// entry is removed only when get_RemoveCard succeeds, yet Stopped is set either way.
    /// </summary>
    public override void Stop()
    {
      _isRunning = false;

      if (_timer != null)
      {
        _timer.Stop();
      }
      if (!Stopped)
      {
        if (ManagerProvider.Instance.Kernel.get_RemoveCard(_thread))
        {
          ManagerProvider.Instance.Remove(_thread);
        }
        Stopped = true;
      }
    }

    /// <summary>
    /// Runs only while _autoFixRecoverFingerPrints is set, and returns true when skipped and false
    /// after a run. It deletes device users whose code is not a person code, sends stored templates
    /// with Priority up to 5 whose code is missing from the device, and deletes device users whose
    /// template matches a stored template of another code. It also saves device templates the
    /// database lacks.
    /// </summary>
    private bool SincronizeAll()
    {

      if (!_autoFixRecoverFingerPrints)
      {
        return true;
      }

      // The user count is read first, and exactly that many entries are then fetched after the
      // list request.
      int turnstileTemplatesTotal = ManagerProvider.Instance.Kernel.get_Bio_UsuariosQuant(_thread);

      string matricula;
      string id;
      byte dedo;
      bool master;
      List<GarvedexUser> garvedexUsers = new List<GarvedexUser>();
      if (ManagerProvider.Instance.Kernel.get_Bio_RecListaUsuarios(_thread))
      {
        for (int userIndex = 0; userIndex < turnstileTemplatesTotal; userIndex++)
        {
          ManagerProvider.Instance.Kernel.Bio_GetUsuario(_thread, out matricula, out id, out dedo, out master);

          // Entries returned with a null code are skipped.
          if (matricula != null)
          {
            garvedexUsers.Add(new GarvedexUser()
            {
              Matricula = matricula,
              Id = id,
              Dedo = dedo,
              Master = master
            });
          }
        }

        List<long?> codes = PersonQueries.GetAllCodes();
        List<GarvedexUser> orphans = garvedexUsers.Where(item => !codes.Contains(DataConvert.ToInt64(item.Matricula, 0))).ToList();
        orphans.ForEach((orphan) =>
          {
            ManagerProvider.Instance.Kernel.get_Bio_DelTemplate(_thread, orphan.Id, true);
          });



        List<FingerPrint> fingerPrints = FingerPrint.SelectAll(FingerPrint.EnumTemplateType.Finger);

        List<FingerPrint> unhinabitiedFingerPrint = fingerPrints
                                                      .Where(fingerPrint => fingerPrint.Priority <= 5 &&
                                                                            !garvedexUsers.Any(item => DataConvert.ToInt64(item.Matricula, 0) == fingerPrint.Code))
                                                      .ToList();

        unhinabitiedFingerPrint.ForEach(fingerPrint =>
          {
            SendFingerPrintTemplate(fingerPrint);
          });

        garvedexUsers.ForEach((garvedexUser) =>
          {
            string template = ManagerProvider.Instance.Kernel.get_Bio_RecTemplate(_thread, garvedexUser.Id);

            if (template != null)
            {
              // Drops the 4-byte id prefix, the same layout that SendFingerPrintTemplate builds,
              // so the remainder compares byte for byte with stored templates.
              byte[] bytTemplate = System.Text.Encoding.Default.GetBytes(template);
              bytTemplate = bytTemplate.Skip(4).ToArray();

              List<FingerPrint> orphanFingers = fingerPrints.Where(item => StructuralComparisons.StructuralEqualityComparer.Equals(item.Template, bytTemplate)).ToList();
              orphanFingers.ForEach((fingerPrint) =>
              {
                if (fingerPrint.Code != DataConvert.ToInt64(garvedexUser.Matricula, 0))
                {
                  ManagerProvider.Instance.Kernel.get_Bio_DelTemplate(_thread, garvedexUser.Id, true);
                }
              });

              IEnumerable<FingerPrint> itens = fingerPrints.Where(fingerPrint => DataConvert.ToInt64(garvedexUser.Matricula, 0) == fingerPrint.Code);
              if (!itens.Any(fingerPrint => StructuralComparisons.StructuralEqualityComparer.Equals(fingerPrint.Template, bytTemplate)))
              {
                Person person = Person.SelectByCode(DataConvert.ToInt64(garvedexUser.Matricula, 0));
                // Saves the device template only when the code resolves to an existing person.
                if (person.Id > 0)
                {
                  FingerPrint.AddFingerPrint(new FingerPrint()
                        {
                          PersonId = person.Id,
                          TemplateType = FingerPrint.EnumTemplateType.Finger,
                          Template = bytTemplate,
                          Priority = 1,
                          Finger = garvedexUser.Dedo,
                          Code = person.Code
                        });
                }
              }
            }
          });


      }

      // Cleared and persisted even when the list request above failed, so the reconciliation is
      // not attempted again at the next connection.
      _autoFixRecoverFingerPrints = false;
      new Turnstile(base.ProviderId)
      {
        ProviderData = this.ProviderData
      }.Update();

      return false;
    }


    /// <summary>
    /// Reads one device event and branches on its flag. A release request is checked for access,
    /// logged and answered. A completed turn marks the last ticket as transpassed. Either a turn or
    /// an abandoned access restores the default rotation. Any exception is caught and ignored.
    /// </summary>
    internal void OnRegistro()
    {
      SRegistro registro = new SRegistro();
      try
      {

        bool wPedido1, wPedido2, wPedido3, wPedido4;
        ManagerProvider.Instance.Kernel.RegistroOn(_thread,
                                                     out registro.NumeroRelogio,
                                                     out registro.Funcao,
                                                     out registro.Matricula,
                                                     out registro.DataHora,
                                                     out registro.Flag,
                                                     out wPedido1,
                                                     out wPedido2,
                                                     out wPedido3,
                                                     out wPedido4,
                                                     out registro.Tipo.FonteEntrada,
                                                     out registro.Tipo.TipoNegado
                                                     );

        if (registro.Flag == SFlagRegistro.sfrLiberou)
        {
          long personId;
          Caldazo.Academy.Lib.EnumsUtil.EnumPersonType personType;
          AllDevicesManager.TurnstileSituation situation;
          Caldazo.Academy.Lib.EnumsUtil.EnumAccessError error;
          long productId;

          // The result decides the granted or denied situation; the person id, type, error and
          // product id are used for the ticket and actions below.
          bool result = Caldazo.Academy.Lib.Util.PersonAccessUtil.CodeCanAccess(registro.Matricula, out personId, out personType, out error, out productId, null, true);





          if (result)
          {
            situation = AllDevicesManager.TurnstileSituation.Granted;
          }
          else
          {
            situation = AllDevicesManager.TurnstileSituation.Denied;
          }

          // For a known person a ticket is created and kept in _lastTicket for the later turn
          // event; OnActionEntered fires only when access is granted and Action is not empty.
          if (personId > 0)
          {
            _lastTicket = Caldazo.Academy.Lib.Util.PersonAccessUtil.CreateAccessTicket(personId, personType, DateTime.Now, (int)situation, this.ProviderName, ProviderId, error, productId);


            _lastAction = new HashAction
            {
              PersonId = personId,
              AccessTicketId = _lastTicket,
              Situation = situation,
              ProviderId = ProviderId,
              ProviderName = ProviderName,
              MessageError = error,
              ProductId = productId
            };
            AllDevicesManager.Instance.AddAction(_lastAction);



            if (Action != String.Empty)
            {
              if (result)
              {
                if (_onActionEntered != null)
                {
                  _onActionEntered(this, new ActionEventArgs()
                  {
                    PersonId = personId,
                    Action = base.Action
                  });
                }
              }
            }
          }
          else
          {
            // For an unknown code no ticket is created, and the action carries whatever
            // _lastTicket currently holds.
            _lastAction = new HashAction
            {
              PersonId = personId,
              AccessTicketId = _lastTicket,
              Situation = situation,
              ProviderId = ProviderId,
              ProviderName = ProviderName,
              MessageError = error
            };
            AllDevicesManager.Instance.AddAction(_lastAction);
          }


          // A grant releases both sides for _openTime and schedules the restore of the default
          // rotation; a denial answers with a time of 2.
          if (result)
          {
            BeginUnblockTurntile(SStatusGiro.csgLibAmbosLados);
            ManagerProvider.Instance.Kernel.RespostaOn(_thread, SAcessoOnline.canAmbosLados, "Acesso liberado", (byte)_openTime);
            ManagerProvider.Instance.Kernel.get_EnviaBeep(_thread, SBeep.cbLiberado);
          }
          else
          {
            ManagerProvider.Instance.Kernel.RespostaOn(_thread, SAcessoOnline.canNegado, "Acesso Negado", 2);
            ManagerProvider.Instance.Kernel.get_EnviaBeep(_thread, SBeep.cbNegado);

            //apaga impressao digital desabilitada SOMENTE caso esteja com AutoFix - Remove Fingerprints habilitado
            if (_autoFixRemoveFingerPrints && error == EnumAccessError.FingerDisable && Convert.ToInt64(registro.Matricula)> 0)
            {
              String matricula = String.Format("{0:D8}", Convert.ToInt64(registro.Matricula));
              String id = ManagerProvider.Instance.Kernel.get_Bio_GeraUserID(SBiometria.cb_S, matricula, 1, false);
              ManagerProvider.Instance.Kernel.get_Bio_DelTemplate(_thread, id, true);
            }
          }
        }
        else if (registro.Flag == SFlagRegistro.sfrGirou)
        {
          // The ticket is marked transpassed once and then cleared; _lastAction is kept, so a
          // second turn event posts another TranspassedAction.
          if (_lastTicket > 0)
          {
            Caldazo.Academy.Lib.Util.PersonAccessUtil.SetTranspassed(_lastTicket, (short)1);
            _lastTicket = 0;
          }

          if (_lastAction != null)
          {
            AllDevicesManager.Instance.AddAction(new TranspassedAction()
              {
                PersonId = _lastAction.PersonId,
                AccessTicketId = _lastAction.AccessTicketId,
                Situation = _lastAction.Situation,
                ProviderId = _lastAction.ProviderId,
                ProviderName = _lastAction.ProviderName
              });
          }

          UpdateTurnstileStatus();
        }
        else if (registro.Flag == SFlagRegistro.sfrDesistenciaAcesso)
        {
          UpdateTurnstileStatus();
        }


      }
      catch
      {
      }
    }

    public bool _reconnect { get; set; }

    /// <summary>
    /// force is not used; the template send is queued through BeginInvoke.
    /// </summary>
    public override void LoadFingerPrint(FingerPrint fingerPrint, bool force)
    {
      ManagerProvider.Instance.BeginInvoke((MethodInvoker)delegate
      {
        QueueFingerPrint(fingerPrint);
      });
    }

    /// <summary>
    /// Drains the queue under its lock and stops early once Stopped is set; each Load entry is
    /// inserted and counted.
    /// </summary>
    private void DequeueNews()
    {
      lock (this.FingerPrintQueue)
      {
        if (this.FingerPrintQueue.Count > 0)
        {
          while (this.FingerPrintQueue.Count > 0 && !Stopped)
          {

            HamsterFingerPrint fingerPrint = FingerPrintQueue.Dequeue();
            if (fingerPrint.FingerPrintAction == EnumFingerPrintAction.Load)
            {
              _allFingerPrintsList.Insert(fingerPrint);
              _templatesTotal++;
            }
            else if (fingerPrint.FingerPrintAction == EnumFingerPrintAction.Remove)
            {
              // Remove is called once for each counted template.
              for (int i = 0; i < _templatesTotal; i++)
              {
                _allFingerPrintsList.Remove(fingerPrint);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Deletes the template for the person's code padded to 8 digits, always as finger 1, whatever
    /// fingerPrint.Finger holds; force is not used.
    /// </summary>
    public override void RemoveFingerPrint(FingerPrint fingerPrint, bool force)
    {
      string matricula = String.Format("{0:D8}", Caldazo.Academy.Lib.Util.PersonAccessUtil.GetCodeByPersonId(fingerPrint.PersonId));
      String id = ManagerProvider.Instance.Kernel.get_Bio_GeraUserID(SBiometria.cb_S , matricula ,1, false);
      ManagerProvider.Instance.Kernel.get_Bio_DelTemplate(_thread, id,true);
    }

    public override void UpdateFingerPrint(FingerPrint fingerPrint, bool force)
    {

    }

    public override List<FingerPrint> Capture()
    {
        return null;
    }

    /// <summary>
    /// Runs when the manager reports the device connected. _isRunning is checked between steps so a
    /// Stop during setup skips the rest.
    /// </summary>
    internal void CardAdded(int thread)
    {
      ManagerProvider.Instance.BeginInvoke((MethodInvoker)delegate
      {
        _thread = thread;
        ManagerProvider.Instance.Add(_thread, this);
         if (!_isRunning)
               {
                   return;
               }
        
            ConfigMessages();
            if (!_isRunning)
               {
                   return;
               }

            // This forced send runs before _statusGiroDefault is assigned below, so it uses the
            // default held before this call.
            UpdateTurnstileStatus(true);

        // 0 blocked, 1 entry, 2 exit, 3 both directions; any other value leaves the previous
        // default.
        if (_freeDirection == 0)//Bloqueado
            _statusGiroDefault = SStatusGiro.csgBloqueada;
        else if (_freeDirection == 1)//Entrada
          _statusGiroDefault = SStatusGiro.csgLibEntradaForever;
        else if (_freeDirection == 2)//Saida
          _statusGiroDefault = SStatusGiro.csgLibSaidaForever;
        else if (_freeDirection == 3)//Ambos
          _statusGiroDefault = SStatusGiro.csgLibAmbosLadosForever;

        if (!_isRunning)
               {
                   return;
               }
            _timer = new Timer();
            _timer.Interval = 5000;
            _timer.Tick += (object sender, EventArgs args) =>
            {

              VerifyStatus();

            };
            _timer.Start();

            // Makes the restore due at once, so the first timer tick sends the default rotation
            // chosen above.
            _nextDirectionConfig = DateTime.Now;

            LoadFirToMemory();


            SincronizeAll();
      });
    }
  }
}
