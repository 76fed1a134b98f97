using System;

namespace Mileren.Edr.Client.Controls
{
  public interface IControlOperation
  {
    /// <summary>
    /// Используемая операция (операции)
    /// для поиска использовать следующий синтаксис
    /// Характеристика001,Характеристика002,..., для операций по умолчанию
    /// тогда управление само найдет действительную операцию для характеристики001
    /// можно задать конкретные операции для характеристик
    /// Характеристика002-ТочноеЗначениеХарактеристики002;
    /// Если, d характеристика сложная то ищем параметры её по имени характеристики и коду фрагмента 
    ///
    /// </summary>
    String OperationId
    {
      set;
      get;
    }
  }

  public interface IControlAttribute
  {
    Mileren.MELREZA.Common.IDataClass DataClass
    {
      set;
      get;
    }

    String Caption
    {
      set;
      get;
    }

  }

  /// <summary>
  /// ZGroupDictionary implements this. Setting the name there rebuilds its items and resets its
  /// parameters.
  /// </summary>
  public interface IControlDictionary
  {
    String ZDictionary
    {
      set;
      get;
    }
  }

  /// <summary>
  /// Action list, selected action name and parameter set are exposed together through this
  /// interface.
  /// </summary>
  public interface IControlAction 
  {
    ListActions ZActions
    {
      set;
      get;
    }

    Mileren.MELREZA.Common.Parameters.ParamCollection ParamSet
    {
      set;
      get;
    }

    String ZAction
    {
      set;
      get;
    }
  }

}
