// Namespaces that first-commit files import although nothing they use is declared there yet.
namespace Think { }
namespace SceneTransit { }
namespace ThinkStore { }
namespace com.think.store { }
namespace com.think.core { }
namespace com.think.helper { }
namespace com.think.exception { }
namespace com.think.data.cache.item { }
namespace com.think.data.resource.prefab { }
namespace com.think.scene.dungeonMap { }
