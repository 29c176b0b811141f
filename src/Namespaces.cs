// Namespaces that files import and nothing fills.
namespace g.gui { }
namespace g.logic { }
namespace g.userfile { }
namespace g.singlton { }
namespace g.analysis { }
namespace g.battle { }
namespace g.txt.converter { }
namespace g.txt.switcher { }
namespace legend.game { }
namespace legend.ins { }
namespace legend.battle.logic.AI { }
namespace XConfigTable { }
namespace GLib { }
namespace legend.sound { }
namespace legend.utils { }
